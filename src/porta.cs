/*
 * Opens a door once. After a collider tagged "player" enters the trigger, a left click whose
 * camera ray hits an object tagged "action" plays portaclip on Door.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class porta : MonoBehaviour
{
	public GameObject Door;
	public AnimationClip portaclip;
	public bool porta_tocou;
	public bool porta_aberta;

	public porta ()
	{
	}

	public virtual void Start ()
	{
		porta_tocou = false;
		porta_aberta = false;
	}

	public virtual void Update ()
	{
		// porta_aberta keeps any later click from replaying the door animation.
		if (porta_tocou && porta_aberta == false)
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit = default(RaycastHit);
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit) && hit.transform.tag == "action") {
					porta_aberta = true;
					Door.GetComponent<Animation> ().AddClip (portaclip, "porta");
					Door.GetComponent<Animation> ().Play ("porta");
				}
			}
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "player")
			porta_tocou = true;
	}
}
