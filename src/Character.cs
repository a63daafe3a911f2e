using UnityEngine;

/// <summary>
/// Needs a Rigidbody2D and an AudioSource on the same object.
/// </summary>
public class Character : MonoBehaviour {

    //Da bi lik sleteo.
    public Vector2 jumpForce;

    // Update is called once per frame
    void Update () {

        //Da bi lik uvek stajao u laganom konstantnom kretanju tu (upravo zbog njegove konstantnosti), dovoljno je samo da se doda
        //u update metodi i ne mora se uopste dodavati u Start metodi nesto.
        this.gameObject.transform.position = new Vector3(-5.3f, this.gameObject.transform.position.y, this.gameObject.transform.position.z);

        //Da bi stvarno sletao treba da se vratimo u update metodu i dodamo ovakav klik mis.
        //klik samo dok je deadDonut false.
        if (Input.GetMouseButtonDown(0)&&(!MainManager1.deadDonut))
        { 
            Click();     
        }
	}

    void Click()
    {

        //da se upise nula kao velocity
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        // Velocity is zeroed first so every jump gives the same lift, however fast the body was
        // falling.
        GetComponent<Rigidbody2D>().AddForce(jumpForce);

        //da se reprodukuje zvuk svaki put kada se preda klik mis i kada je deadDonut false.
        ////da bi se to uradilo mora se napre da se baci reference na AudioSource, najlakse kroz GetComponent funkciju.
        if (MainManager1.deadDonut == false)
        {
           
        GetComponent<AudioSource>().Play();
        }


    }
    
    //OnTriggerEnter2D
    //Kada likic dodirne koji trigger.
    public void OnTriggerEnter2D(Collider2D other)
    {

        //Ovde da se zove gamer over, aktivira se panel,i da se recimo isprinta u konzoli poruka "Ovde".
        if(other.gameObject.name=="KrajnjaGranica")
        {
            // Game over only while DalJeProso is false; touching PrvaHvata sets it back to false.
            if (MainManager1.DalJeProso == false)
            {
              GameObject.Find("PanelGlavni").SendMessage("GameOver");
              // A time scale of zero stops physics, so the body freezes.
              Time.timeScale = 0;
              Debug.Log("Ovde");
            }
        }
        else if(other.gameObject.name == "PrvaHvata")
        {
            MainManager1.DalJeProso = false;
        }

    }
    

}
