/*
 * The server audio starts muted and becomes audible once playerLife reports the objective
 * concluded, which also sets END.end. Player contact raises the static touched flag, which
 * playerLife.checkServers consumes.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class serversSound : MonoBehaviour
{
	public AudioClip alarm;
	[NonSerialized]
	public static bool touched;

	public serversSound ()
	{
	}

	public virtual void Start ()
	{
		GetComponent<AudioSource> ().volume = 0f;
		touched = false;
	}

	public virtual void Update ()
	{
		if (playerLife.objectiveConcluded) {
			GetComponent<AudioSource> ().volume = 1f;
			END.end = true;
		}
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
			touched = true;
	}
}
