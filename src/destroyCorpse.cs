/*
 * Runs on a corpse when it appears. It adds one to the kills counter that GameMaster resets, plays
 * the death clip once, sinks the corpse after 8 seconds and destroys it 4 seconds later.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class destroyCorpse : MonoBehaviour {

	public bool moveDown = false;

	public int kills;


	public AnimationClip death;

	public void Start () {
		kills = PlayerPrefs.GetInt("kills");
			PlayerPrefs.SetInt("kills",kills + 1);
		
		gameObject.GetComponent<Animation>().AddClip(death, "death");
		GetComponent<Animation>()["death"].wrapMode = WrapMode.Once; 
		gameObject.GetComponent<Animation>().Play("death");

		StartCoroutine (Died());
	}

	public IEnumerator Died (){

		yield return new WaitForSeconds(8);
		moveDown = true;

		yield return new WaitForSeconds(4);
		Destroy (gameObject);
	}

	public void Update () {

		// At 0.5 units per second over the 4 sinking seconds, the corpse drops about 2 units.
		if(moveDown == true)
			transform.position += Vector3.down * 0.5f * Time.deltaTime;

	}
}
