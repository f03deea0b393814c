/*
 * Handles clicks on this menu. A ray hit on MainMenu or noads plays the click clip through this
 * object's AudioSource, then loads Main Menu or Vertical.
 */
using UnityEngine;
using System;

[Serializable]
public class buyScene : MonoBehaviour {


	public AudioClip click;


	public void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){
				if(hit.transform.tag=="MainMenu"){
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					
					Application.LoadLevel("Main Menu");
				}
				
				if(hit.transform.tag=="noads"){
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();

					Application.LoadLevel("Vertical");
				}
				
			}
			
			
		}
		
		
	}
}
