/*
 * Alternates between two sound clips on each click and plays the same jelka animation either way;
 * tikva1 records which clip plays next.
 */
using UnityEngine; 

public class tikva : MonoBehaviour {
	
	public AudioClip Anim_1;
	public AudioClip Anim_2;
	
	bool tikva1;
	public AudioSource _audioSrc;
	
	public Animator karak;
	
	public void Start() {
	tikva1 = false;
	}
	
	
	public void OnMouseDown()
	{
		
		if (tikva1==false){
			_audioSrc.clip = Anim_1; 
			_audioSrc.volume = 1;
			_audioSrc.Play();
			karak.Play("jelka");
			tikva1=true;
		}
		else if (tikva1==true)
		{
			_audioSrc.clip = Anim_2; 
			_audioSrc.volume = 1;
			_audioSrc.Play();
			karak.Play("jelka");
			tikva1=false;
		}
		}
	}
