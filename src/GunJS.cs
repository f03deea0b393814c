/*
 * Player weapon controller: the weapon named by gun_Chosen sets magazine size and fire rate, and
 * each accepted shot starts a coroutine that flashes the muzzle, plays an animation and spawns
 * bullet objects. SetTriggerState records the trigger edge, and FixedUpdate keeps firing while the
 * trigger is held. FireBullet enforces shotInterval and ammo. Reload and the change coroutines set
 * bulletCount back to bulletCapacity after an animation delay. Update turns the static ammo flag
 * into a timed unlimited-ammo period, which Countdown lowers once a second and shows in guiInfos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/GunJS")]
public class GunJS : MonoBehaviour
{
	public AudioClip shotSound;

	public AudioClip emptySound;

	public AudioClip reloadSound;

	/// <summary>
	/// Last trigger state passed to SetTriggerState; while it is true, FixedUpdate tries a shot on
	/// every physics step.
	/// </summary>
	private bool isFiring;

	public float shotInterval;

	/// <summary>
	/// Time.time of the last accepted attempt. It is set even when the magazine is empty, so the
	/// empty click is rate-limited like a shot.
	/// </summary>
	private float lastShotTime;

	public bool unlimitedAmmo;

	public int bulletCapacity;

	public int bulletCount;

	public Transform projectileOrigin;

	public BulletJS bulletPrefab;

	public GameObject deagle;

	public GameObject deagle_mesh;

	public AnimationClip d_Shooting;

	public AnimationClip d_Reloading;

	public AnimationClip d_takeIn;

	public AnimationClip d_takeOut;

	public GameObject gunCamera;

	public AnimationClip offAim;

	public AnimationClip offAimMP5;

	public AnimationClip offAimShotgun;

	public GameObject bullet;

	public GameObject bullet_position;

	public GameObject bulletShotgun;

	public Transform d_muzzleFlash;

	public GameObject SpotLight;

	[NonSerialized]
	public static string gun_Chosen;

	public GameObject mp5;

	public GameObject mp5_mesh;

	public AnimationClip mp5_Shooting;

	public AnimationClip mp5_Reloading;

	public AnimationClip mp5_takeIn;

	public AnimationClip mp5_takeOut;

	public AudioClip mp5_reloadAudio;

	public GameObject shotgun;

	public AnimationClip shotgun_Shooting;

	public AnimationClip shotgun_Reloading;

	public AnimationClip shotgun_takeIn;

	public AnimationClip shotgun_takeOut;

	public Transform s_muzzleFlash;

	public GameObject bullet_position_shotgun01;

	public GameObject bullet_position_shotgun02;

	public AudioClip shotgun_reloadAudio;

	public GameObject stw25;

	public AnimationClip stw25_Shooting;

	public AnimationClip stw25_Reloading;

	public AnimationClip stw25_takeIn;

	public AnimationClip stw25_takeOut;

	public Transform stw_muzzleFlash;

	[NonSerialized]
	public static bool ammo;

	/// <summary>
	/// Seconds of unlimited ammo left. It starts at 70, so the expiry check in Update stays idle
	/// until a pickup sets it to 60.
	/// </summary>
	public int countdown;

	public GUIText guiInfos;

	/// <summary>
	/// Index 0 replaces mp5 for ak47 and index 1 replaces it for ump, so ump needs at least two
	/// entries.
	/// </summary>
	public GameObject[] extraWeapons;

	public Transform ump_MuzzleFlash;

	public GunJS()
	{
		shotInterval = 0.175f;
		bulletCapacity = 40;
		bulletCount = 40;
		countdown = 70;
	}

	public virtual void Start()
	{
		isFiring = false;
		// All three muzzle flashes and the spotlight start switched off; the shooting coroutines
		// turn them on only briefly.
		d_muzzleFlash.GetComponent<Renderer>().enabled = false;
		s_muzzleFlash.GetComponent<Renderer>().enabled = false;
		stw_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
		GetComponent<AudioSource>().volume = 0.6f;
		gun_Chosen = PlayerPrefs.GetString("GUN");
		// These are separate ifs on one value, so at most one applies; an unlisted name keeps the
		// constructor's 40 rounds and 0.175 s interval.
		if (gun_Chosen == "deagle")
		{
			bulletCapacity = 12;
			bulletCount = 12;
			shotInterval = 0.3f;
		}
		if (gun_Chosen == "mp5")
		{
			bulletCapacity = 40;
			bulletCount = 40;
			shotInterval = 0.1f;
		}
		if (gun_Chosen == "shotgun")
		{
			bulletCapacity = 12;
			bulletCount = 12;
			shotInterval = 1f;
		}
		if (gun_Chosen == "stw25")
		{
			bulletCapacity = 20;
			bulletCount = 20;
			shotInterval = 1f;
		}
		if (gun_Chosen == "ump")
		{
			bulletCapacity = 30;
			bulletCount = 30;
			shotInterval = 0.08f;
			// ump and ak47 reuse the mp5 coroutines by pointing the mp5 field at their own model.
			// ump also redirects d_muzzleFlash, which mp5Shooting uses.
			mp5 = extraWeapons[1];
			gunCamera.GetComponent<Camera>().fieldOfView = 32f;
			d_muzzleFlash = ump_MuzzleFlash;
		}
		if (gun_Chosen == "ak47")
		{
			bulletCapacity = 20;
			bulletCount = 20;
			shotInterval = 0.2f;
			mp5 = extraWeapons[0];
		}
	}

	public virtual void Update()
	{
		// Leaving aim plays a camera clip for each weapon. ak47 and ump play offAimMP5 by name, so
		// that clip must already be on the Animation. stw25 has no branch, so sight.isAiming stays
		// set.
		if (CFInput.GetButtonDown("change") && sight.isAiming)
		{
			if (gun_Chosen == "deagle")
			{
				sight.isAiming = false;
				gunCamera.GetComponent<Animation>().AddClip(offAim, "offAim");
				gunCamera.GetComponent<Animation>().Play("offAim");
			}
			if (gun_Chosen == "mp5")
			{
				sight.isAiming = false;
				gunCamera.GetComponent<Animation>().AddClip(offAimMP5, "offAimMP5");
				gunCamera.GetComponent<Animation>().Play("offAimMP5");
			}
			if (gun_Chosen == "shotgun")
			{
				sight.isAiming = false;
				gunCamera.GetComponent<Animation>().AddClip(offAimShotgun, "offAimShotgun");
				gunCamera.GetComponent<Animation>().Play("offAimShotgun");
			}
			if (gun_Chosen == "ak47")
			{
				sight.isAiming = false;
				gunCamera.GetComponent<Animation>().Play("offAimMP5");
			}
			if (gun_Chosen == "ump")
			{
				sight.isAiming = false;
				gunCamera.GetComponent<Animation>().Play("offAimMP5");
			}
		}
		if (ammo)
		{
			Ammo();
			countdown = 60;
			// Cancelling first means a second pickup restarts the count instead of adding another
			// repeating Countdown that would tick twice a second. Example: the text shows 60 now
			// and 59 after one second; after 60 ticks countdown reaches 0.
			CancelInvoke();
			InvokeRepeating("Countdown", 1f, 1f);
			guiInfos.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Unlimited Ammo: ", countdown), "s left.");
			ammo = false;
		}
		// Once countdown is below 1, this runs every frame, ending the period in the frame after
		// the last tick; it cancels every Invoke on this component.
		if (countdown < 1)
		{
			CancelInvoke();
			unlimitedAmmo = false;
			guiInfos.text = " ";
		}
	}

	public virtual void SetTriggerState(bool fire)
	{
		// Only a change of state acts. A press fires at once, so a quick tap still shoots; a
		// release only stops FixedUpdate from firing.
		if (fire != isFiring)
		{
			isFiring = fire;
			if (fire)
			{
				FireBullet();
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// Shots are attempted only on physics steps, so the real gap between shots is shotInterval
		// rounded up to a whole number of fixed steps.
		if (isFiring)
		{
			FireBullet();
		}
	}

	public virtual void Reload()
	{
		if (gun_Chosen == "deagle")
		{
			StartCoroutine(deagleReloading());
		}
		if (gun_Chosen == "mp5")
		{
			StartCoroutine(mp5Reloading());
		}
		if (gun_Chosen == "shotgun")
		{
			StartCoroutine(shotgunReloading());
		}
		if (gun_Chosen == "stw25")
		{
			StartCoroutine(stw25Reloading());
		}
		if (gun_Chosen == "ak47")
		{
			StartCoroutine(mp5Reloading());
		}
		if (gun_Chosen == "ump")
		{
			StartCoroutine(mp5Reloading());
		}
	}

	private void FireBullet()
	{
		// lastShotTime starts at 0, so nothing fires during the first shotInterval seconds of play,
		// e.g. the first second for the shotgun.
		if (Time.time - lastShotTime >= shotInterval)
		{
			lastShotTime = Time.time;
			// One round is spent per accepted shot whatever the weapon spawns: three pellets for
			// the shotgun and two bullets for stw25.
			if (unlimitedAmmo || bulletCount > 0)
			{
				if (!unlimitedAmmo)
				{
					bulletCount--;
				}
				// If gun_Chosen matches none of these names, a round is still spent and the sound
				// plays, but nothing is spawned.
				if (gun_Chosen == "deagle")
				{
					StartCoroutine(deagleShooting());
				}
				if (gun_Chosen == "mp5")
				{
					StartCoroutine(mp5Shooting());
				}
				if (gun_Chosen == "shotgun")
				{
					StartCoroutine(shotgunShooting());
				}
				if (gun_Chosen == "stw25")
				{
					StartCoroutine(stw25Shooting());
				}
				if (gun_Chosen == "ak47")
				{
					StartCoroutine(mp5Shooting());
				}
				if (gun_Chosen == "ump")
				{
					StartCoroutine(mp5Shooting());
				}
				// This is the general shot sound; stw25Shooting plays it once more for its second
				// bullet.
				if (GetComponent<AudioSource>() != null && shotSound != null)
				{
					GetComponent<AudioSource>().loop = false;
					GetComponent<AudioSource>().PlayOneShot(shotSound);
				}
			}
			else if (GetComponent<AudioSource>() != null && emptySound != null)
			{
				GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().PlayOneShot(emptySound);
			}
		}
	}

	public virtual IEnumerator deagleShooting()
	{
		// Random.Range with int arguments excludes the upper bound, so each flash turns by 0 to 89
		// degrees about Y to vary its look.
		d_muzzleFlash.Rotate(0f, UnityEngine.Random.Range(0, 90), 0f);
		d_muzzleFlash.GetComponent<Renderer>().enabled = true;
		SpotLight.GetComponent<Light>().intensity = 1f;
		deagle.GetComponent<Animation>().AddClip(d_Shooting, "shoot");
		deagle.GetComponent<Animation>().Play("shoot");
		UnityEngine.Object.Instantiate(bullet, bullet_position.transform.position, bullet_position.transform.rotation);
		// The flash and light stay on for 0.1 s, well under the deagle's 0.3 s interval.
		yield return new WaitForSeconds(0.1f);
		d_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
	}

	public virtual IEnumerator deagleReloading()
	{
		GetComponent<AudioSource>().clip = mp5_reloadAudio;
		GetComponent<AudioSource>().Play();
		deagle.GetComponent<Animation>().AddClip(d_Reloading, "reload");
		deagle.GetComponent<Animation>().Play("reload");
		// bulletCount is refilled only after the delay, so rounds fired during the wait are
		// overwritten by the refill.
		yield return new WaitForSeconds(1f);
		bulletCount = bulletCapacity;
	}

	public virtual IEnumerator mp5Shooting()
	{
		Debug.Log(RuntimeServices.op_Addition("gun_Chosen", gun_Chosen));
		d_muzzleFlash.Rotate(0f, UnityEngine.Random.Range(0, 90), 0f);
		d_muzzleFlash.GetComponent<Renderer>().enabled = true;
		SpotLight.GetComponent<Light>().intensity = 1f;
		mp5.GetComponent<Animation>().AddClip(mp5_Shooting, "shoot");
		mp5.GetComponent<Animation>().Play("shoot");
		UnityEngine.Object.Instantiate(bullet, bullet_position.transform.position, bullet_position.transform.rotation);
		// A 0.05 s flash is shorter than the fastest automatic interval, 0.08 s for ump, so one
		// flash ends before the next begins.
		yield return new WaitForSeconds(0.05f);
		d_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
	}

	public virtual IEnumerator mp5Reloading()
	{
		GetComponent<AudioSource>().clip = mp5_reloadAudio;
		GetComponent<AudioSource>().Play();
		mp5.GetComponent<Animation>().AddClip(mp5_Reloading, "reload");
		mp5.GetComponent<Animation>().Play("reload");
		yield return new WaitForSeconds(1f);
		bulletCount = bulletCapacity;
	}

	public virtual IEnumerator shotgunShooting()
	{
		s_muzzleFlash.Rotate(0f, UnityEngine.Random.Range(0, 90), 0f);
		s_muzzleFlash.GetComponent<Renderer>().enabled = true;
		SpotLight.GetComponent<Light>().intensity = 1f;
		shotgun.GetComponent<Animation>().AddClip(shotgun_Shooting, "shoot");
		shotgun.GetComponent<Animation>().Play("shoot");
		// The three pellets share one prefab and spawn at three separate origin points, each with
		// its own rotation.
		UnityEngine.Object.Instantiate(bulletShotgun, bullet_position.transform.position, bullet_position.transform.rotation);
		UnityEngine.Object.Instantiate(bulletShotgun, bullet_position_shotgun01.transform.position, bullet_position_shotgun01.transform.rotation);
		UnityEngine.Object.Instantiate(bulletShotgun, bullet_position_shotgun02.transform.position, bullet_position_shotgun02.transform.rotation);
		yield return new WaitForSeconds(0.1f);
		s_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
	}

	public virtual IEnumerator shotgunReloading()
	{
		shotgun.GetComponent<Animation>().AddClip(shotgun_Reloading, "reload");
		shotgun.GetComponent<Animation>().Play("reload");
		// For the shotgun alone, the reload sound starts at the end of the 0.7 s wait, together
		// with the refill.
		yield return new WaitForSeconds(0.7f);
		GetComponent<AudioSource>().clip = shotgun_reloadAudio;
		GetComponent<AudioSource>().Play();
		bulletCount = bulletCapacity;
	}

	public virtual IEnumerator stw25Shooting()
	{
		stw_muzzleFlash.Rotate(0f, UnityEngine.Random.Range(0, 90), 0f);
		stw_muzzleFlash.GetComponent<Renderer>().enabled = true;
		SpotLight.GetComponent<Light>().intensity = 1f;
		stw25.GetComponent<Animation>().AddClip(stw25_Shooting, "shoot");
		stw25.GetComponent<Animation>().Play("shoot");
		UnityEngine.Object.Instantiate(bullet, bullet_position.transform.position, bullet_position.transform.rotation);
		yield return new WaitForSeconds(0.1f);
		stw_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
		// stw25 fires a two-round burst: first shot, flash off after 0.1 s, a 0.05 s gap, then a
		// second shot with its own sound. That makes 0.25 s in all, inside its 1 s interval.
		yield return new WaitForSeconds(0.05f);
		GetComponent<AudioSource>().PlayOneShot(shotSound);
		stw_muzzleFlash.Rotate(0f, UnityEngine.Random.Range(0, 90), 0f);
		stw_muzzleFlash.GetComponent<Renderer>().enabled = true;
		SpotLight.GetComponent<Light>().intensity = 1f;
		stw25.GetComponent<Animation>().AddClip(stw25_Shooting, "shoot");
		stw25.GetComponent<Animation>().Play("shoot");
		UnityEngine.Object.Instantiate(bullet, bullet_position.transform.position, bullet_position.transform.rotation);
		yield return new WaitForSeconds(0.1f);
		stw_muzzleFlash.GetComponent<Renderer>().enabled = false;
		SpotLight.GetComponent<Light>().intensity = 0f;
	}

	public virtual IEnumerator stw25Reloading()
	{
		GetComponent<AudioSource>().clip = shotgun_reloadAudio;
		GetComponent<AudioSource>().Play();
		stw25.GetComponent<Animation>().AddClip(stw25_Reloading, "reload");
		stw25.GetComponent<Animation>().Play("reload");
		yield return new WaitForSeconds(1f);
		bulletCount = bulletCapacity;
	}

	/// <summary>
	/// Holsters the deagle over 1 s, then activates the mp5 and loads it with the same values Start
	/// uses for mp5, so the magazine is full after the switch.
	/// </summary>
	public virtual IEnumerator changeToMp5()
	{
		deagle.GetComponent<Animation>().AddClip(d_takeOut, "takeOut");
		deagle.GetComponent<Animation>().Play("takeOut");
		yield return new WaitForSeconds(1f);
		deagle.SetActive(false);
		mp5.SetActive(true);
		mp5.GetComponent<Animation>().AddClip(mp5_takeIn, "takeIn");
		mp5.GetComponent<Animation>().Play("takeIn");
		mp5_mesh.GetComponent<Renderer>().enabled = true;
		gun_Chosen = "mp5";
		bulletCapacity = 40;
		bulletCount = 40;
		shotInterval = 0.1f;
	}

	/// <summary>
	/// Mirror of changeToMp5: the mp5 takeOut clip plays for 1 s, then the deagle returns with
	/// Start's deagle values.
	/// </summary>
	public virtual IEnumerator changeToDeagle()
	{
		mp5.GetComponent<Animation>().AddClip(mp5_takeOut, "takeOut");
		mp5.GetComponent<Animation>().Play("takeOut");
		yield return new WaitForSeconds(1f);
		deagle.SetActive(true);
		mp5.SetActive(false);
		deagle.GetComponent<Animation>().AddClip(d_takeIn, "takeIn");
		deagle.GetComponent<Animation>().Play("takeIn");
		deagle_mesh.GetComponent<Renderer>().enabled = true;
		gun_Chosen = "deagle";
		bulletCapacity = 12;
		bulletCount = 12;
		shotInterval = 0.3f;
	}

	public virtual void Ammo()
	{
		unlimitedAmmo = true;
	}

	/// <summary>
	/// Called once a second by InvokeRepeating from Update; it only lowers and shows the count and
	/// leaves expiry to Update.
	/// </summary>
	public virtual void Countdown()
	{
		countdown--;
		guiInfos.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Unlimited Ammo: ", countdown), "s left.");
	}

	public virtual void Main()
	{
	}
}
