using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both methods are empty, so this component does nothing when clicked.
/// </summary>
public class goToBath1 : MonoBehaviour {

	// Use this for initialization
   void Start()
    {
      
    }

    void OnMouseDown()
    {
        
    }


}
