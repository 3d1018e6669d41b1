/*
 * Lets the mouse drag this object and reports each phase through events. OnMouseDown stores the
 * gap between the object and the cursor's world point. OnMouseDrag adds that gap back, so the
 * object doesn't jump to the cursor. OnMouseUp shows the cursor. Each handler then raises its
 * matching event if any listener is subscribed.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
        if(gameObject.transform.name == "button1")
            print("sadfrasdf");
        
      
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
       

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is forced to 0, so the object stays on the z = 0 plane whatever depth the cursor point
        // had.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
 
     
			
			if(gameObject.transform.name == "button1")
				print("sadfrasdf");
       

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
