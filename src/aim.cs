using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class aim : MonoBehaviour {
	
	
	public AnimationClip anim_Aim;
	public AnimationClip anim_Aiming;
	public GameObject gun;
	bool aimHeld;
	
	public void Start () {
		
		gun.GetComponent<Animation>().AddClip(anim_Aim, "Aim");
		gun.GetComponent<Animation>().AddClip(anim_Aiming, "Aiming");
		
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		// If the "aimButton" key is missing it defaults to 1. Aiming starts once each time the
		// key turns nonzero, not again while it stays so.
		bool held = PlayerPrefs.GetInt ("aimButton",1)!=0;
		if(held && !aimHeld)
			StartCoroutine(Aiming());
		aimHeld = held;
		
		
		
	}
	
	public IEnumerator Aiming () {
		
		gun.GetComponent<Animation>().Play ("Aim");
		
		// Waits for the Aim clip just played on the gun.
		yield return new WaitForSeconds(anim_Aim.length);
		
		gun.GetComponent<Animation>().Stop();
		
		gun.GetComponent<Animation>().Play ("Aiming");
		
		
	}
	
	
}
