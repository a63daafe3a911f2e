/*
 * Shifts the _MainTex offset of materijal from the mouse position while DragFood.vucemHranu is set
 * and the left button is held. It resets the offset to zero and clears the flag on release, on a
 * frame without the button held, or when the component is disabled. Below an eat value of 95 it
 * samples 10 units along the camera ray with tighter clamps, and otherwise 25 units with wider
 * ones.
 */
using UnityEngine;

public class Rotatedesno : MonoBehaviour
{
	public Transform lookingObj;
	public Vector3 LookingMouse;
	public Material materijal;
	private Vector3 vektor;
    /// <summary>
    /// Disabling resets the offset and ends the drag, so the material is not left shifted.
    /// </summary>
    void OnDisable()
	{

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
					// Example: x = 1 gives 0.05, clamped to 0.00111, so offset1 = 0.0933 and is
					// clamped to 0.03. x = -4 gives -0.2, clamped to -0.13, so offset1 = -0.038.
					// offset1 therefore stays between -0.038 and 0.03.
					XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.13f, 0.001110f);
					YOffset = LookingMouse.y / 20;

					// offset2 negates the scaled y. For example, y = 0.2 gives -(0.01 + 0.0065) =
					// -0.0165, which is inside the -0.05111 to 0.07 clamp.
					float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.13f, 0.03f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.05111f, 0.07f);

					materijal.SetTextureOffset("_MainTex", new Vector2(offset1, offset2));

				}
				else
				{
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
					float XOffset, YOffset;
					// With these wider clamps, offset1 spans about -0.048 to 0.06.
					XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.004110f);
					YOffset = LookingMouse.y / 20;

					float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.14f, 0.06f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.12111f, 0.1f);
					materijal.SetTextureOffset("_MainTex", new Vector2(offset1, offset2));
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

					float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.13f, 0.03f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.05111f, 0.07f);

					materijal.SetTextureOffset("_MainTex", new Vector2(offset1, offset2));
				}
				else
				{
					// At high eat value the first and held frames both sample 25 units along the ray.
					LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
					float XOffset, YOffset;
					XOffset = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.004110f);
					YOffset = LookingMouse.y / 20;

					float offset1 = Mathf.Clamp(XOffset + 0.09218267f, -0.14f, 0.06f), offset2 = Mathf.Clamp(-(YOffset + 0.0065f), -0.12111f, 0.1f);
					materijal.SetTextureOffset("_MainTex", new Vector2(offset1, offset2));
				}

			}
			else
			{
				materijal.SetTextureOffset("_MainTex", new Vector2(0, 0));
				DragFood.vucemHranu = false;
			}
		}

	

		// Checked outside the vucemHranu block, so a release always zeroes the offset, even when
		// the flag is already false.
		if (Input.GetMouseButtonUp(0))
		{
			materijal.SetTextureOffset("_MainTex", new Vector2(0, 0));
			DragFood.vucemHranu = false;
		}

	}
}
