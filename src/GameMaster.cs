/*
 * Runs the in-game controls: a Pause input hides the spots, HUD objects, FPP and Player and then
 * shows the menu, while left clicks raycast into the scene to store a quality choice or load the
 * main menu. Start resets the PlayerPrefs kill counter that destroyCorpse increments, and Update
 * re-reads the music volume from PlayerPrefs on every frame.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class GameMaster : MonoBehaviour {

	public GameObject spot0110;
	public GameObject spot1020;
	public GameObject Player;
	public GameObject LIFEGUI;
	public GameObject guiInfos;
	public GameObject FPP;
	public GameObject menu;
	[NonSerialized]public static bool inMenu = false;

	public float audioVolume;

	public AudioClip click;



	public void Start(){

		audioVolume = PlayerPrefs.GetFloat("music");
		PlayerPrefs.SetInt ("kills",0);
	}

	public void Update() {


		if (CFInput.GetButtonDown("Pause")){
			
			StartCoroutine(Pause());

		}

		//music
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");

		//ESC Menu

		if (Input.GetKeyDown(KeyCode.Escape)){

			PlayerPrefs.SetString("settings","false");
		}
		//Quality
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){

				// Physics.Raycast reports only the nearest collider, so a tagged button behind
				// another collider does not register the click.
				if(hit.transform.tag=="low"){

					PlayerPrefs.SetString("quality","low");


				}
				if(hit.transform.tag=="high"){

					PlayerPrefs.SetString("quality","high");
				}	
				if(hit.transform.tag=="MainMenu"){

					Application.LoadLevel("Main Menu");
				}
			}


		}




	}
	
	public IEnumerator Pause(){



		// Because of this 0.2 second wait, the objects are hidden a moment after the press instead
		// of in the same frame.
		yield return new  WaitForSeconds(0.2f);
		spot0110.SetActive(false);
		spot1020.SetActive(false);
		PlayerPrefs.SetString("inMenu","true");
		print (PlayerPrefs.GetString("inMenu"));
		LIFEGUI.SetActive(false);
		guiInfos.SetActive(false);
		FPP.SetActive(false);
		Player.SetActive(false);
		menu.SetActive(true);
		
		
		
		

		

	}
	
}
