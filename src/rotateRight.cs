/*
 * Spins this object about its local up axis at 60 degrees per second, scaled by frame time.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class rotateRight : MonoBehaviour
{
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		transform.Rotate(Vector3.up, Time.deltaTime * 60, Space.Self);
	}
	public rotateRight() { }
}
