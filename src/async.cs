/*
 * Acts as the loading screen. Start launches the Loading text animation, then asynchronously loads
 * a scene chosen from the GUN preference and waits for it to finish. Loading runs alongside on its
 * own coroutine and changes this object's GUIText on a timed schedule.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class @async : MonoBehaviour {
	
	public IEnumerator Start () {
		
		// Loading is started before the load call and is not awaited, so the text keeps changing
		// while the scene loads.
		StartCoroutine(Loading());
		string levelName = "project";
		
		
		string gunName = PlayerPrefs.GetString ("GUN");
		
		// The guns ump and ak47 go to project_2. Any other value, including a missing key, keeps
		// project.
		if (gunName == "ump" || gunName == "ak47") 
			levelName = "project_2";
		
		
		
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		
		Debug.Log(levelName);
		
		yield return async;
		
		Debug.Log("Loading complete");
	}
	
	// Update is called once per frame
	
	public void Update () {
		
	
	}
	
	public IEnumerator Loading () {
		
		GetComponent<GUIText>().text = "Loading";
		
		
		yield return new WaitForSeconds(1);
		
		
		GetComponent<GUIText>().text = "Loading.";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading..";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading...";
		

		yield return new WaitForSeconds(3);
		
		GetComponent<GUIText>().text = "Loading";
		
		
		yield return new WaitForSeconds(1);
		
		
		GetComponent<GUIText>().text = "Loading.";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading..";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading...";
		
		yield return new WaitForSeconds(4);
		
		// Adding up the waits, this message appears 13 seconds after start and Better restart!
		// appears at 36 seconds, if this scene is still showing then.
		GetComponent<GUIText>().text = "It looks like it's gonna take long...";

		yield return new WaitForSeconds(10);
		
		GetComponent<GUIText>().text = "Loading";
		
		
		yield return new WaitForSeconds(1);
		
		
		GetComponent<GUIText>().text = "Loading.";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading..";
		
		
		yield return new WaitForSeconds(1);
		
		GetComponent<GUIText>().text = "Loading...";
		
		yield return new WaitForSeconds(10);
		
		GetComponent<GUIText>().text = "Better restart!";
		
		
	}
	
}
