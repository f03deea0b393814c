using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The game's timer and ending: playerLife.startGame sets startCountdown, serversSound sets end
/// once the objective is concluded, and endScene reads the seconds played from "time".
/// </summary>
[Serializable]
public class END : MonoBehaviour {

	[NonSerialized]public static bool startCountdown = false;
	[NonSerialized]public static bool end = false;

	public int count;
	private bool counting;
	private bool ended;

	public void Start () {
		// Statics outlive a scene, so each game scene starts them over.
		startCountdown = false;
		end = false;
		count = 0;
	}

	public void Update () {

		if (startCountdown && !counting) {
			counting = true;
			InvokeRepeating("Count", 1, 1);
		}
		if (end && !ended) {
			ended = true;
			PlayerPrefs.SetInt("time", count);
			StartCoroutine(LoadEndScene());
		}
	}

	/// <summary>
	/// One more whole second of play, until the end.
	/// </summary>
	public void Count () {
		if (!end)
			count++;
	}

	public IEnumerator LoadEndScene () {
		// The objective's alarm (2 s) and cut-scene (3 s) play first.
		yield return new WaitForSeconds(5);
		Application.LoadLevel("endScene");
	}
}
