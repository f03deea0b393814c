/*
 * Plays or stops a walking clip on this object's Animation from the isWalking PlayerPrefs flag and
 * the static aiming flags of sight. Start registers both clips by name so Play and Stop can find
 * them; each frame caches gunBone's position, runs Walking, then stops the walk if willAim is set.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gunBone_animation : MonoBehaviour
{
	public AnimationClip walking;
	public AnimationClip stopWalking;
	public Vector3 gunBone_pos;
	public GameObject gunBone;
	public virtual void Start()
	{
		gameObject.GetComponent<Animation>().AddClip(this.walking, "walking");
		gameObject.GetComponent<Animation>().AddClip(this.stopWalking, "stopWalking");
	}
	public virtual void Update()
	{
		this.gunBone_pos = this.gunBone.transform.position;
		this.Walking();
		if (sight.willAim)
		{
			gameObject.GetComponent<Animation>().Stop("walking");
		}
	}
	public virtual void Walking()
	{
		if (PlayerPrefs.GetInt("isWalking") == 1)
		{
			gameObject.GetComponent<Animation>().Play("walking");
		}
		if (PlayerPrefs.GetInt("isWalking") == 0)
		{
			if (!sight.stillAiming)
			{
				gameObject.GetComponent<Animation>().Stop("walking");
			}
			if (sight.stillAiming)
			{
				gameObject.GetComponent<Animation>().Stop("walking");
				// Snaps this object onto the gunBone position cached earlier this frame.
				gameObject.transform.position = this.gunBone_pos;
			}
		}
	}
	public gunBone_animation() { }
}
