/*
 * Toggles the aim-down-sight view on the "sight" button. Update starts Aiming or offAiming
 * depending on isAiming, and each coroutine flips that flag only 0.3 s after playing the
 * gun-specific camera clip. walkSpeed mirrors isAiming every frame. Together with stillAiming and
 * willAim, these flags are static, so any script can read them.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class sight : MonoBehaviour
{
	public GameObject gunCamera;
	public AnimationClip inAim;
	public AnimationClip offAim;
	public AnimationClip inAimMP5;
	public AnimationClip offAimMp5;
	public AnimationClip inAimShotgun;
	public AnimationClip offAimShotgun;
	[NonSerialized]
	public static bool isAiming;
	public string gun_Chosen;
	[NonSerialized]
	public static bool stillAiming;
	[NonSerialized]
	public static bool willAim;
	public GameObject aim;
	[NonSerialized]
	public static bool walkSpeed;

	public sight ()
	{
	}

	public virtual void Start ()
	{
		isAiming = false;
		walkSpeed = false;
		// Registers the deagle clips under the names that Aiming and offAiming play.
		gunCamera.GetComponent<Animation> ().AddClip (inAim, "inAim");
		gunCamera.GetComponent<Animation> ().AddClip (offAim, "offAim");
		PlayerPrefs.SetInt ("walkSpeed", 0);
		stillAiming = false;
		willAim = false;
		gun_Chosen = PlayerPrefs.GetString ("GUN");
	}

	public virtual void Update ()
	{
		// Re-read each frame, so the current GunJS choice selects the clip.
		gun_Chosen = GunJS.gun_Chosen;
		// isAiming is still false during the 0.3 s zoom-in, because it flips only after the
		// coroutine's wait.
		if (isAiming == false) {
			if (CFInput.GetButtonDown ("sight")) {
				stillAiming = true;
				willAim = true;
				StartCoroutine (Aiming ());
			}
		} else if (CFInput.GetButtonDown ("sight")) {
			stillAiming = false;
			StartCoroutine (offAiming ());
		}
		if (isAiming)
			walkSpeed = true;
		else
			walkSpeed = false;
	}

	public virtual IEnumerator Aiming ()
	{
		if (gun_Chosen == "deagle") {
			gunCamera.GetComponent<Animation> ().Play ("inAim");
			aim.SetActive (false);
		}
		if (gun_Chosen == "mp5") {
			gunCamera.GetComponent<Animation> ().Play ("inAimMP5");
			aim.SetActive (false);
		}
		// The shotgun plays its clip but leaves the crosshair on; ak47 and ump reuse the MP5 clip.
		if (gun_Chosen == "shotgun")
			gunCamera.GetComponent<Animation> ().Play ("inAimShotgun");
		if (gun_Chosen == "ak47") {
			gunCamera.GetComponent<Animation> ().Play ("inAimMP5");
			aim.SetActive (false);
		}
		if (gun_Chosen == "ump") {
			gunCamera.GetComponent<Animation> ().Play ("inAimMP5");
			aim.SetActive (false);
		}
		// willAim stays true from the press until this wait ends.
		yield return new WaitForSeconds(0.3f);
		isAiming = true;
		willAim = false;
	}

	public virtual IEnumerator offAiming ()
	{
		if (gun_Chosen == "deagle") {
			gunCamera.GetComponent<Animation> ().Play ("offAim");
			aim.SetActive (true);
		}
		if (gun_Chosen == "mp5") {
			gunCamera.GetComponent<Animation> ().Play ("offAimMP5");
			aim.SetActive (true);
		}
		if (gun_Chosen == "shotgun")
			gunCamera.GetComponent<Animation> ().Play ("offAimShotgun");
		if (gun_Chosen == "ak47") {
			gunCamera.GetComponent<Animation> ().Play ("offAimMP5");
			aim.SetActive (true);
		}
		if (gun_Chosen == "ump") {
			gunCamera.GetComponent<Animation> ().Play ("offAimMP5");
			aim.SetActive (true);
		}
		// The crosshair reappears at once, but isAiming clears only after the zoom-out time.
		yield return new WaitForSeconds(0.3f);
		isAiming = false;
	}
}
