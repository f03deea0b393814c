/*
 * Removes the bullet two seconds after it spawns, or earlier if it enters a trigger tagged Limits.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class balaDestroy : MonoBehaviour {
	
	
	public IEnumerator Start(){
		yield return new WaitForSeconds(2);
		Destroy (gameObject);
		
		
	}

    public void OnTriggerEnter(Collider other){

        if (other.tag == "Limits"){
			Destroy (gameObject);
		}

    }
}
