/*
 * Sets the linked MovableDecoration's IsCollidOther when a collider tagged with the
 * MovableDecoration type name is entered and on each stay callback, and clears it on exit.
 */
using UnityEngine;

public class InteractionCollider2D : MonoBehaviour
{
    public MovableDecoration MovableDecoration;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(GameDataManager.EDecorationType.MovableDecoration.ToString()))
        {
            MovableDecoration.IsCollidOther = true;
        }
    }

    //精确边缘碰撞
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag(GameDataManager.EDecorationType.MovableDecoration.ToString()))
        {
            MovableDecoration.IsCollidOther = true;
        }
    }

    /// <summary>
    /// An exit clears the flag even while another tagged collider still overlaps; that collider's
    /// next stay callback sets it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag(GameDataManager.EDecorationType.MovableDecoration.ToString()))
        {
            MovableDecoration.IsCollidOther = false;
        }
    }
}
