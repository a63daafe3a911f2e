/*
 * While DragFood.vucemHranu is set and the left button is down or held, aims lookingObj each late
 * frame at a point taken from the mouse ray and placed at z 92. Below an eat value of 95 it
 * follows the point 100 units along the ray. At 95 or above it takes the point 150 units along and
 * negates its x and y, so it turns the opposite way.
 */
using UnityEngine;

public class Rotateaj : MonoBehaviour
{
	public Transform lookingObj;
	public Vector3 LookingMouse;

	// Use this for initialization
	void Start()
	{
		vektor = Vector3.zero;
	}
	private Vector3 vektor;
	// Update is called once per frame
	void LateUpdate()
	{
		if (DragFood.vucemHranu) {

			if (Input.GetMouseButtonDown(0))
			{
				if (Managers.Player.eat.value < 95.0f)
				{
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(100);
					lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 92));
				}
				else
				{
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(150);
					lookingObj.LookAt(new Vector3(-LookingMouse.x, -LookingMouse.y, 92));
				}

			}
			else if (Input.GetMouseButton(0))
			{
				if (Managers.Player.eat.value < 95.0f)
				{
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(100);
					lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 92));
				}
				else
				{
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(150);
					lookingObj.LookAt(new Vector3(-LookingMouse.x, -LookingMouse.y, 92));
				}
			}
		}

	}
}
