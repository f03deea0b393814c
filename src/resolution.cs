/*
 * Sets the attached camera's aspect ratio to 1.6 when the scene starts.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class resolution : MonoBehaviour
{
	public resolution ()
	{
	}

	public virtual void Start ()
	{
		GetComponent<Camera> ().aspect = 1.6f;
	}

	public virtual void Update ()
	{
	}
}
