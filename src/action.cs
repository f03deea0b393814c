/*
 * On a left click whose ray hits an object tagged action, opens porta1 by adding and playing
 * portaclip, but only when the PlayerPrefs key action holds porta1.
 */
using UnityEngine;
using System;

[Serializable]
public class action : MonoBehaviour {
	
	
	public bool porta1_tocou;
	public bool porta1_aberta;
	public GameObject porta1;
	
	public AnimationClip portaclip;
	
	
	public void Start () {
		porta1_tocou = false;
		porta1_aberta = false;
	}


	public void Update () {


		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){
				if(hit.transform.tag=="action"){
					if(PlayerPrefs.GetString("action")=="porta1"){
						print("success");
						// porta1_aberta latches to true, so the door clip plays at most once, and
						// nothing in this class sets it back to false.
						if(porta1_aberta==false){
							porta1_aberta=true;
							porta1.GetComponent<Animation>().AddClip(portaclip,"porta");	
							porta1.GetComponent<Animation>().Play ("porta");
						}
					}
				}
			}
			
			
		}
		
		
	}
}
