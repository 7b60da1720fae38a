/*
 * Reports whether the pointer is over UI. The static isOnUI flag forces true; otherwise the
 * current EventSystem is asked, with the first touch's finger id when touches exist.
 */
using UnityEngine;
using UnityEngine.EventSystems ;


namespace LanvaVan
{
    public class InputTool
    {
        public static bool isOnUI = false;
        public static bool CheckMouseOnUI()
        {
            if (isOnUI)
		        return true;
		
	        return CheckMouseOnUGUI ();
        }
        static bool CheckMouseOnUGUI()
        {
	        if(EventSystem.current)
	        {
		        if(Input.touchSupported && Input.touchCount > 0)
			        return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
		        return EventSystem.current.IsPointerOverGameObject();
	        }
	        // Without an EventSystem the answer is always false.
	        return false;
        }
    }
    
}
