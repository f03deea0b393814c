/*
 * Shows logo1 for 2 seconds and then logo2 for 4 seconds by toggling their renderers in a Start
 * coroutine, then loads the Main Menu scene.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Logo : MonoBehaviour {

	public GameObject logo1;
	public GameObject logo2;


	public IEnumerator Start () {
	

		logo1.GetComponent<Renderer>().enabled=true;

		yield return new WaitForSeconds(2);
		logo1.GetComponent<Renderer>().enabled=false;
		logo2.GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(4);
		logo2.GetComponent<Renderer>().enabled=false;
		Application.LoadLevel("Main Menu");
	
	}

}
