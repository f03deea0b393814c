/*
 * When a "porta"-tagged trigger is entered, logs a message and stores "porta1" under the
 * PlayerPrefs key "action".
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class player : MonoBehaviour
{
	public player ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "porta") {
			print ("success");
			PlayerPrefs.SetString ("action", "porta1");
		}
	}
}
