/*
 * Makes a DOTween-animated copy of target and later removes it. Clone instantiates the copy, turns
 * named children on or off, records its start state and tweens position, scale and rotation
 * together. DestroyClone kills those tweens and, if asked, tweens back to the recorded state
 * before destroying. Only one clone is tracked; a second Clone overwrites the field.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class CloneObject : MonoBehaviour
{
    public GameObject target;
    public GameObject clone;

    public float cloneDuration = 0.2f;
    public float destroyDuration = 0.2f;
    public Vector3 offset = Vector3.zero;
    public Vector3 scale = Vector3.one;
    public Vector3 angle = Vector3.zero;

    public List<string> displayList;
    public List<string> hideList;

    private Vector3 m_OriginalPosition = Vector3.zero;
    private Vector3 m_OriginalScale = Vector3.zero;
    private Vector3 m_OriginalAngle = Vector3.zero;

    private void Awake()
    {
        if (target == null)
        {
            target = this.gameObject;
        }
        if (displayList == null)
        {
            displayList = new List<string>();
        }
        if (hideList == null)
        {
            hideList = new List<string>();
        }
    }

    public GameObject Clone(Transform parent, Vector3 worldPosition, TweenCallback callback = null)
    {
        // Instantiated without keeping world position, then placed at the target's world position,
        // so the move starts from the target.
        clone = GameObject.Instantiate(target, parent, false);
        clone.transform.position = target.transform.position;
        foreach (var displayItem in displayList)
        {
            // Each name is a path relative to the clone root and must resolve to a child.
            clone.transform.Find(displayItem).gameObject.SetActive(true);
        }
        foreach (var hideItem in hideList)
        {
            clone.transform.Find(hideItem).gameObject.SetActive(false);
        }

        // Start state is recorded after the child toggles and before the tweens; the reverse in
        // DestroyClone returns here.
        m_OriginalPosition = clone.transform.position;
        m_OriginalScale = clone.transform.localScale;
        m_OriginalAngle = clone.transform.eulerAngles;

        // The relative move ends at worldPosition + offset. Example: target at (0,0,0),
        // worldPosition (3,1,0) and offset (0,1,0) move it by (3,2,0). All three tweens share one
        // id so a single Kill stops them.
        var mover = clone.transform.DOBlendableMoveBy(worldPosition - target.transform.position + offset, cloneDuration).SetId(this.GetHashCode() + "[CloneObject]");
        clone.transform.DOScale(scale, cloneDuration).SetId(this.GetHashCode() + "[CloneObject]");
        clone.transform.DORotate(angle, cloneDuration).SetId(this.GetHashCode() + "[CloneObject]");
        // The callback fires only when the move completes.
        mover.onComplete = () => callback?.Invoke();
        return clone;
    }

    public void DestroyClone(bool reverseBack = true, TweenCallback callback = null)
    {
        // Running tweens are killed first, so the reverse tweens do not fight them.
        DOTween.Kill(this.GetHashCode() + "[CloneObject]");
        if (reverseBack)
        {
            var mover = clone.transform.DOMove(m_OriginalPosition, destroyDuration).SetId(this.GetHashCode() + "[CloneObject]");
            clone.transform.DOScale(m_OriginalScale, destroyDuration).SetId(this.GetHashCode() + "[CloneObject]");
            clone.transform.DORotate(m_OriginalAngle, destroyDuration).SetId(this.GetHashCode() + "[CloneObject]");
            // With reverseBack, destroying, clearing and the callback wait until the move back
            // finishes.
            mover.onComplete = () =>
            {
                GameObject.Destroy(clone);
                clone = null;
                callback?.Invoke();
            };
        }
        else
        {
            GameObject.Destroy(clone);
            clone = null;
            callback?.Invoke();
        }
    }
}
