using UnityEngine;

/// <summary>
/// On the food prefab: the food follows the pointer while dragged and goes back when let go.
/// </summary>
public class DragFood : MonoBehaviour
{
    public static bool vucemHranu;

    private Vector3 _startPosition;
    private Vector3 _screenPoint;

    void OnMouseDown()
    {
        _startPosition = transform.position;
        // Dragging stays at the food's depth from the camera.
        _screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        vucemHranu = true;
        // The pet's mouth takes food only while some is being dragged.
        Managers.Room.eatCollider.SetActive(true);
    }

    void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
        transform.position = Camera.main.ScreenToWorldPoint(cursorPoint);
    }

    void OnMouseUp()
    {
        transform.position = _startPosition;
        vucemHranu = false;
        Managers.Room.eatCollider.SetActive(false);
    }
}
