/*
 * Routes left-button clicks on 3D colliders to ColliderEventTriggerListener components. On a press
 * that is not over UI, the nearest listener under the pointer gets FixedOnMouseDown and is
 * remembered in mListener. On release, that listener gets FixedOnMouseUpAsButton (only if the
 * pointer is still over its collider) and then FixedOnMouseUp, and is forgotten.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LanvaVan
{
    public class ColliderEventChecker : MonoBehaviour
    {
        ColliderEventTriggerListener mListener = null;

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(0) && !InputTool.CheckMouseOnUI())
            {
                // The ray goes through every non-trigger collider on all layers. RaycastAll gives
                // no distance order, so the hits are sorted nearest first.
                RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), float.MaxValue, -1, QueryTriggerInteraction.Ignore);
                List<RaycastHit> hitList = new List<RaycastHit>(hits);
                hitList.Sort((h1, h2) => {
                    return h1.distance.CompareTo(h2.distance);
                });
                foreach (RaycastHit h in hitList)
                {
                    // Each hit without a listener overwrites mListener with null, so a press that
                    // finds no listener leaves nothing pending for the release.
                    mListener = h.collider.gameObject.GetComponent<ColliderEventTriggerListener>();
                    if (mListener)
                    {
                        mListener.FixedOnMouseDown();
                        break;
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // Release goes to the object that was pressed, even if the pointer has since moved
                // off it; only a release over it is a click.
                if (mListener)
                {
                    RaycastHit hit;
                    if (mListener.GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue))
                        mListener.FixedOnMouseUpAsButton();
                    mListener.FixedOnMouseUp();
                    mListener = null;
                }
            }
        }
    }
}
