using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class aim : MonoBehaviour {
	
	
	public AnimationClip anim_Aim;
	public AnimationClip anim_Aiming;
	public GameObject gun;
	
	public void Start () {
		
		gun.GetComponent<Animation>().AddClip(anim_Aim, "Aim");
		gun.GetComponent<Animation>().AddClip(anim_Aiming, "Aiming");
		
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		// If the "aimButton" key is missing it defaults to 1, so a new Aiming coroutine starts
		// every frame unless the key is 0.
		if(PlayerPrefs.GetInt ("aimButton",1)!=0)
			StartCoroutine(Aiming());
		
		
		
	}
	
	public IEnumerator Aiming () {
		
		gun.GetComponent<Animation>().Play ("Aim");
		
		// The wait uses the default clip of this object's own Animation component, not the gun's.
		yield return new WaitForSeconds(GetComponent<Animation>().clip.length);
		
		gun.GetComponent<Animation>().Stop();
		
		gun.GetComponent<Animation>().Play ("Aiming");
		
		
	}
	
	
}
