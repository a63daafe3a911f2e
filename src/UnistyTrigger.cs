/*
 * Runs an object that hides when struck by an "Unistivac"-tagged collider, or shrinks away after a
 * click on a "sope-sphere". Contacts with "sapun" objects add to the shared static
 * Soap.KOlkoBalonceta. A valid click starts a per-frame shrink in Update. After 0.2 s,
 * UnistyKollajder disables every entry in SapunLista and zeroes that count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnistyTrigger : MonoBehaviour {
  private bool OnObject;
  public static bool Udarac;
  private int TEmp;
  private float decaySpeed; //speed of disivion
  public GameObject kapljice;
  private bool deca;

  public void OnEnable() {
    // Each enable picks a new shrink rate between 1.2 and 2, so instances fade at different paces.
    decaySpeed = Random.Range(1.2f, 2f);
  }

  void OnTriggerEnter(Collider col) {
    if (col.gameObject.tag == "Unistivac") {
      Destroy(col.gameObject);
      Managers.Player.wc.IncWCValue(2f);
      gameObject.GetComponent<Animator>().Play("smanjise");
      // The mesh is hidden 0.2 s later, after "smanjise" has started.
      StartCoroutine("Destroy");
    }

    if (col.gameObject.tag == "sapun") {
      // Brojac sets OnObject after 0.01 s and nothing here clears it, so only contacts before then
      // are counted.
      if (OnObject == false) {
        Soap.KOlkoBalonceta += 1;
      }
      StartCoroutine("Brojac");
    }
  }

  private void Update() {
    if (Input.GetMouseButtonDown(0)) {
      RaycastHit hit;
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

      if (Physics.Raycast(ray, out hit)) {
        string tag = hit.transform.tag;
        // The clicked object need not be this one: every instance with its renderer and sphere
        // collider enabled reacts.
        if (tag.Equals("sope-sphere") && Soap.SapunicaRuka == false &&
            Managers.Room.WC.activeInHierarchy &&
            GetComponent<MeshRenderer>().enabled == true &&
            GetComponent<SphereCollider>().enabled == true && Managers.Room.InterStitial.activeInHierarchy == false) {
          // The Animator is turned off so it cannot override the scale set below.
          GetComponent<Animator>().enabled = false;
          deca = true;
          Managers.Player.anim.Play("kupanjac");
          GameObject.Find("joint2").gameObject.SendMessage("KapljiceAnim");
          StartCoroutine("UnistyKollajder");
        }
      }
    }

    if (deca) {
      // Each frame the scale moves toward zero by at most decaySpeed * deltaTime; at 1.5 and 60
      // fps that is 0.025.
      transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.zero, decaySpeed * Time.deltaTime);

      // Testing only x is enough, because moving toward zero keeps the axes in proportion.
      if (transform.localScale.x < 0.05f) {
        deca = false;
        GetComponent<MeshRenderer>().enabled = false;
        // The mesh stays hidden; reset only restores the "normalno" animation.
        reset();
      }
    }
  }

  void reset() {
    GetComponent<Animator>().enabled = true;
    GetComponent<Animator>().Play("normalno");
  }

  private IEnumerator Destroy() // destroy uniston
  {
    yield return new WaitForSeconds(0.2f);
    gameObject.GetComponent<MeshRenderer>().enabled = false;
  }

  private IEnumerator Brojac() //brojac na sapunu
  {
    yield return new WaitForSeconds(0.01f);
    OnObject = true;
  }

  private IEnumerator UnistyKollajder() //gasenje kolajdera na unityu
  {
    yield return new WaitForSeconds(0.2f);
    for (int i = 0; i < Managers.Room.SapunLista.Count; i++) {
      Managers.Room.SapunLista[i].enabled = false;
    }

    Soap.KOlkoBalonceta = 0;
  }
}
