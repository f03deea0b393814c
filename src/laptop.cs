/*
 * When a collider tagged "Player" enters, flags a laptop pickup for playerLife and destroys this
 * object.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class laptop : MonoBehaviour
{
	public laptop ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			playerLife.plusLaptop = true;
			UnityEngine.Object.Destroy (gameObject);
		}
	}
}
