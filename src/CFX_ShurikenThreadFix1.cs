/*
 * On enable, stops emission on every particle system in this object and its children, then one
 * frame later turns emission back on and restarts them.
 */
using System.Collections;
using UnityEngine;
public class CFX_ShurikenThreadFix1 : MonoBehaviour
{
	private ParticleSystem[] systems;

	private void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particleSystem in systems)
		{
			particleSystem.enableEmission = false;
		}
		// The coroutine is started by its string name, so renaming WaitFrame without changing this
		// string stops the restart.
		StartCoroutine("WaitFrame");
	}

	private IEnumerator WaitFrame()
	{
		// Returning null resumes the coroutine on the next frame.
		yield return null;
		foreach (ParticleSystem particleSystem in systems)
		{
			particleSystem.enableEmission = true;
			// Passing true restarts each system's child systems too.
			particleSystem.Play(true);
		}
	}
}
