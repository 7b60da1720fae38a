/*
 * A ScrollRect that raises OnClickDown on pointer down. Each frame it moves
 * FollowScrollViewObjects to the content's world position, so anything parented there scrolls with
 * the content.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CustomScrollRect : ScrollRect, IPointerDownHandler
{
    public Action OnClickDown;

    [HideInInspector]
    public Transform FollowScrollViewObjects;

    public void OnPointerDown(PointerEventData eventData)
    {
        OnClickDown?.Invoke();
    }
	
    private void Update()
    {
        if (FollowScrollViewObjects != null)
        {
            FollowScrollViewObjects.position = content.position;
        }
    }
}
