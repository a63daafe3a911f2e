/*
 * Lets the player drag a soap object with the mouse, then glides it back to its starting point on
 * release. OnMouseDown records the cursor offset and screen depth that OnMouseDrag uses to follow
 * the pointer, and OnMouseUp starts the return coroutine, which the next press stops. The static
 * SapunicaRuka is true while the soap is held, and KOlkoBalonceta counts entered spheres. Trigger
 * callbacks play a bath animation and sound near Zvuk objects and reveal sope-sphere objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Soap : MonoBehaviour {

	public Animator Sapun;
	public GameObject soapCollider;
	public GameObject playCollider;
	public GameObject eatCollider;
	public GameObject HeadCollider;
	public GameObject soapSphere;
	public GameObject tus;
	public static bool _isSoap;
	public GameObject EmptySapun;
	public static bool SapunicaRuka;
	public GameObject Balonciki;
	public static int KOlkoBalonceta;

	public float retrunSpeed = 1.3f;

	public GameObject soapClone;

	/// <summary>
	/// Captured in Awake; every release glides the soap back here.
	/// </summary>
	private Vector3 _startPosition;
	private Vector3 _screenPoint;
	private Vector3 _offset;

	private Coroutine _returnToStart;
	private List<GameObject> _sopeSpheres;
	private float _instantiateCNT;

	private GameObject _tmpObj;

	private AudioSource _soapSound;
	private GameObject[] respown;

	// Use this for initialization
	public void Awake()
	{
		_isSoap = false;
		Sapun.Play ("bounce");
		_startPosition = gameObject.transform.position;
		_instantiateCNT = 0;
		_sopeSpheres = new List<GameObject>();
		_soapSound = GetComponent<AudioSource>();
	}
	/// <summary>
	/// Ignored while the shop panel is open; otherwise it enables all sope-sphere colliders and
	/// swaps the play, eat and head colliders for the soap collider.
	/// </summary>
	void OnMouseDown(){

		if(!Managers.Room.ShopPanel.activeInHierarchy){
			SapunicaRuka = true;
			if (_returnToStart != null) StopCoroutine(_returnToStart);

			if(!Managers.Player.wc.numberTwo)
			{

				Managers.Room.Tus.SetActive(true);

				Sapun.Play ("iddle");

			}

			Managers.Room.ZvukKolajder.SetActive(true);
			Balonciki.SetActive(false);
			respown = GameObject.FindGameObjectsWithTag ("sope-sphere");
			foreach (GameObject sphereIzmivanja in respown) {
				sphereIzmivanja.GetComponent <SphereCollider> ().enabled = true;
			}

			// Keeping this gap lets the soap move with the pointer instead of snapping its centre
			// to it.
			_screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			_offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));

			soapCollider.SetActive(true);
			playCollider.SetActive(false);
			eatCollider.SetActive(false);
			HeadCollider.SetActive(false);



		}

	}




	void OnMouseDrag(){
		SapunicaRuka = true;
		// The soap follows only while the player is awake, pause is closed, numberTwo is false and
		// fewer than ten spheres are listed.
		if (!Managers.Player.wc.numberTwo && !Managers.Room.OpenPause && Managers.Player.isAwake) {
		
			Vector3 cursorPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);



			if (_sopeSpheres.Count < 10) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (cursorPoint);
				if (Physics.Raycast (ray, out hit) && _instantiateCNT > 0) {

					_instantiateCNT = 3; 
				}
				Vector3 cursorPosition = Camera.main.ScreenToWorldPoint (cursorPoint) + _offset;
				cursorPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);



				cursorPosition = Camera.main.ScreenToWorldPoint (cursorPoint) + _offset;



				transform.position = cursorPosition;
				Sapun.Play ("iddle");
			}
		}

		}



	/// <summary>
	/// Under the same shop check as OnMouseDown, this restores the other colliders and bubbles and
	/// starts the glide home.
	/// </summary>
	public void OnMouseUp(){

		if(!Managers.Room.ShopPanel.activeInHierarchy){
			SapunicaRuka = false;
			_soapSound.Stop();

			_returnToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed));

			playCollider.SetActive(true);
			eatCollider.SetActive(true);
			HeadCollider.SetActive(true);

			Balonciki.SetActive(true);



			Sapun.Play ("bounce");


			Managers.Room.ZvukKolajder.SetActive(false);
		}




	}

	public IEnumerator ReturnToStartPostion()
	{
		gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
		yield return new WaitForSeconds (0.1f);

	}

	/// <summary>
	/// t starts at 0.5, so the soap jumps to the midpoint first. With speed 1.3, distance 2 and a
	/// 0.02 s fixed step, step is 0.013, so 39 fixed updates pass before t exceeds 1; the final
	/// assignment lands exactly on b.
	/// </summary>
	private IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
	{

		var step = (speed / (a - b).magnitude * Time.fixedDeltaTime);
		float t = 0.5f;
		while (t <= 1.0f)
		{
			t += step;
			objectToMove.position = Vector3.Lerp(a, b, t); // Move objectToMove closer to b
			yield return new WaitForFixedUpdate();         // Leave the routine and return here in the next frame
		}
		objectToMove.position = b;
	}


	public void RestSphereList(){
		_sopeSpheres.Clear();
	}





	void OnTriggerEnter(Collider col)
	{
		
		if (col.gameObject.tag == "Zvuk" && !Managers.Player.wc.numberTwo)
		{
			Managers.Player.anim.Play("KupaSe");
			if (!_soapSound.isPlaying) {
				_soapSound.Play ();
			} else {
				
			}
		}

		// While the level-up canvas is hidden, each entry raises the shared count, even for a
		// sphere entered before.
		if(col.gameObject.tag == "sope-sphere" && !Managers.Level.levelUpCanvas.activeInHierarchy)
		{

			KOlkoBalonceta ++;

			col.GetComponent<MeshRenderer> ().enabled = true;
			col.GetComponent<Animator>().Play("Raste");
		}


	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Zvuk")
		{
			_soapSound.Stop ();

		}

		if (col.gameObject.tag == "NePropadaj") {

		}
	}



}
