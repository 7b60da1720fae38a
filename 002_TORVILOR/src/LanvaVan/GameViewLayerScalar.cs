/*
 * Sets this object's scale to a hundred times the assigned canvas's local scale, once in Awake and
 * again in Start, and in edit mode as well.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LanvaVan
{
    [ExecuteInEditMode]
    public class GameViewLayerScalar : MonoBehaviour 
    {
        public CanvasScaler referenceCanvas = null ;

        void Awake()
        {
            if(referenceCanvas)
            {
                // Example: a canvas scale of 0.01 gives 1. With no canvas assigned, the scale is
                // left alone.
                transform.localScale = (referenceCanvas.transform.localScale * 100);
            }
        }
	    // Use this for initialization
	    void Start () {
            if (referenceCanvas)
            {
                transform.localScale = (referenceCanvas.transform.localScale * 100);
            }

        }
	
    }
}
