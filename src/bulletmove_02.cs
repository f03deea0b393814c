/*
 * Moves a bullet forward at 50 units per second by resetting its Rigidbody velocity on every
 * physics step. A Limits trigger removes it, and an enemy trigger first spawns blood.
 */
using UnityEngine;
using System;

[Serializable]
public class bulletmove_02 : MonoBehaviour {


	public GameObject blood;
	public GameObject bulletHole;
	
	
	public void Start () {
		
	}
	
	
	public void FixedUpdate () {
		GetComponent<Rigidbody>().velocity = transform.forward*50;
	}
	
	public void OnTriggerEnter(Collider other){
		
		if(other.tag == "Limits"){
			Destroy (gameObject);
		}
		
		if(other.tag == "enemy"){
			Instantiate (blood, gameObject.transform.position, gameObject.transform.rotation);
			Destroy (gameObject);
		}
		
		
	}

}
