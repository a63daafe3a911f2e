/*
 * After Update each frame, turns lookingObj toward the pointer, but only while both the eat
 * collider and Kitchen are active. The target is the point 2 units along the camera ray through
 * the mouse, with its z set to 0.
 */
using UnityEngine;

public class RotateEyes : MonoBehaviour
{

    public Transform lookingObj;
    public Vector3 LookingMouse;
    public float retrunSpeed = 1.3f;

    public Vector3 _startPosition;
    private Coroutine _returnToStart;
    public bool myState;
    public Vector3 originalrotation;
    public Quaternion StartPosition;

    void LateUpdate()
    {

        if (Managers.Room.eatCollider.activeInHierarchy)
        { 
            if (Managers.Room.Kitchen.activeInHierarchy)
            {
                LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(2);
                lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 0));
            }
        }
        
    }
}
