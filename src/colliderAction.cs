/*
 * Controls a door through a trigger. While a Player-tagged collider is inside it, a prompt box is
 * drawn and the action button toggles the door between its Open and Close clips. doorIsClosed
 * starts true, so the first press opens the door.
 */
using UnityEngine;
using System;

[Serializable]
public class colliderAction : MonoBehaviour {
	
	public GameObject door;
	public AnimationClip doorOpen;
	public AnimationClip doorClose;
	
	private bool drawGUI = false;
	
	private bool doorIsClosed = true;
	
	public void Start () {
		
		door.GetComponent<Animation>().AddClip(doorOpen, "Open");
		door.GetComponent<Animation>().AddClip(doorClose, "Close");
		
	}
	
	
	public void Update () {
		if(drawGUI == true)
			if(CFInput.GetButtonDown("action")) ChangeDoorState();
	}
	
	public void OnTriggerEnter(Collider theCollider) {
		if (theCollider.gameObject.tag == "Player")	{
			drawGUI = true;
			
		}
	}
	
	public void OnTriggerExit(Collider theCollider) {
		if (theCollider.gameObject.tag == "Player")	{
			drawGUI = false;
			
		}
	}
	
	public void OnGUI() {
		// The box's left edge sits 51 pixels left of centre and the box is 150 pixels wide, so on
		// a 1000-pixel-wide screen it spans x 449 to 599 at y 200.
		if(drawGUI == true)
			GUI.Box(new Rect(Screen.width * 0.5f - 51, 200, 150, 22), "Press ACTION button");
	}
	
	
	public void ChangeDoorState () {
		// The state flips on every press, even if the previous clip has not finished.
		if(doorIsClosed == true) {
			door.GetComponent<Animation>().Play("Open");
			print("Door is now open");
			doorIsClosed = false;
		}                      
		else {
			door.GetComponent<Animation>().Play("Close");
			print("Door is now close");
			doorIsClosed = true;
		}
	}
	
}
