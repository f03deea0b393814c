using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class balaDestroy_shotgun : MonoBehaviour {
	
	
	public IEnumerator Start () {
		// Pellets are removed after 0.2 seconds whatever happens, since this class handles no
		// collisions.
		yield return new WaitForSeconds(0.2f);
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
