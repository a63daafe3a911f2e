/*
 * Writes the same clamped _MainTex offsets as the other eye to its own materijal, but negates the
 * x offset to mirror the motion horizontally. It runs while DragFood.vucemHranu is set and the
 * left button is held. It resets the offset and clears the flag on release, on a frame without the
 * button held, or on disable. Below an eat value of 95 it samples 10 units along the camera ray,
 * and otherwise 25.
 */
using UnityEngine;

public class Rotatelevo : MonoBehaviour
{
	public Transform lookingObj;
	public Vector3 LookingMouse;
	public Material materijal;
	private Vector3 vektor;

	void OnDisable()
	{

		// Disabling resets the offset and ends the drag, so the material is not left shifted.
		materijal.SetTextureOffset("_MainTex", new Vector2(0, 0));
		DragFood.vucemHranu = false;

	}
	// Use this for initialization
	void Start()
	{
		vektor = Vector3.zero;
	}

	// Update is called once per frame
	void LateUpdate()
	{
		if (DragFood.vucemHranu) {
		if (Input.GetMouseButtonDown(0))
		{
			if (Managers.Player.eat.value < 95f)
			{
				LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
				float XOffset, YOffset;
				XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.13f, 0.001110f);
				YOffset = LookingMouse.y / 20;

				// The -0.15 lower clamp differs from the held branch's -0.13 but changes nothing:
				// XOffset is at least -0.13, so offset1 is at least about -0.038.
				float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.15f, 0.03f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.05111f, 0.07f);


				// Example: an offset1 of 0.03 is written as an x offset of -0.03, and offset2
				// passes through unchanged.
				materijal.SetTextureOffset("_MainTex", new Vector2(-1f * offset1, offset2));
			}
			else
			{
				// At high eat value both branches sample 25 units along the ray, as the right eye's do.
				LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
				float XOffset, YOffset;
				XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.004110f);
				YOffset = LookingMouse.y / 20;

				float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.14f, 0.06f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.12111f, 0.1f);

				materijal.SetTextureOffset("_MainTex", new Vector2(-1f * offset1, offset2));
			}

		}
		else if (Input.GetMouseButton(0))
		{
			if (Managers.Player.eat.value < 95f)
			{
				LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
				float XOffset, YOffset;
				XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.13f, 0.001110f);
				YOffset = LookingMouse.y / 20;

				// Example: y = 0.2 gives offset2 = -(0.01 + 0.0065) = -0.0165, which is inside the
				// -0.05111 to 0.07 clamp.
				float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.13f, 0.03f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.05111f, 0.07f);

				materijal.SetTextureOffset("_MainTex", new Vector2(-1f * offset1, offset2));
			}
			else
			{
				LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
				float XOffset, YOffset;
				XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.004110f);
				YOffset = LookingMouse.y / 20;

				float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.14f, 0.06f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.12111f, 0.1f);
				materijal.SetTextureOffset("_MainTex", new Vector2(-1f * offset1, offset2));
			}
		}
		else
		{
				// The button is no longer down, so the offset returns to zero and the drag flag
				// ends.
				materijal.SetTextureOffset("_MainTex", new Vector2(0, 0));
				DragFood.vucemHranu = false;
		}
	}

        // Runs even when vucemHranu is already false, so the release frame always leaves a zero
        // offset.
        if (Input.GetMouseButtonUp(0))
        {
			materijal.SetTextureOffset("_MainTex", new Vector2(0, 0));
			DragFood.vucemHranu = false;
		}

    }
}
