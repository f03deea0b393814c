/*
 * Runs the player's health, the laptop objective and the scripted camera sequences. Start reads
 * the chosen gun, resets the shared static state and plays an intro clip. Update then polls flags
 * set by other scripts (laptop pickups, ammo, server contact), refreshes the HUD and the health
 * tint overlays, and starts coroutines that switch cameras and spawn points. Trigger contacts
 * damage the player, enable enemy spots and, once five laptops are held, run the server sequence.
 * checkLife, scheduled from Start, regenerates health.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class playerLife : MonoBehaviour
{
	public int Health;
	public GameObject playerObject;
	public GUIText lifeGui;
	public GUIText guiInfos;
	public string inMenu;
	public GameObject spot01;
	public GameObject spot02;
	public GameObject spot03;
	public GameObject spot04;
	public GameObject spot05;
	public GameObject spot06;
	public GameObject spot07;
	public GameObject spot08;
	public GameObject spot09;
	public GameObject spot10;
	public GameObject spot11;
	public GameObject animSpot;
	public bool spawn09;
	public bool spawn07;
	public bool initialTip;
	public GameObject mainCamera;
	public AnimationClip cameraAnimation;
	public GameObject gunCamera;
	public GameObject FPP;
	/// <summary>
	/// True while Update may start startGame after the "animation" clip ends. Update clears it
	/// after that one start, and extraAnimation clears it because that path starts the game itself.
	/// </summary>
	public bool canCheck;
	public GameObject mp5;
	public GameObject stw25;
	public GameObject shotgun;
	public GameObject deagle;
	public string gun_Chosen;
	public GameObject aim;
	public GameObject ak47;
	public GameObject ump;
	public AnimationClip secondAnimation;
	public GameObject spawnerAnim;
	public bool secondCanCheck;
	public GameObject cameraAnim;
	[NonSerialized]
	public static int laptops;
	public AudioClip beep;
	public GameObject serversCamera;
	public AudioClip alarm;
	[NonSerialized]
	public static bool objectiveConcluded;
	[NonSerialized]
	public static bool plusLaptop;
	public GameObject deagleLaptops;
	public GameObject mp5Laptops;
	public GameObject stw25Laptops;
	public GameObject shotgunLaptops;
	public bool ammoFirstTime;
	public GameObject MainMenu;
	public GameObject seeker;
	public GameObject seeker_spawner;
	public bool Seekers;
	public GameObject yellow;
	public GameObject red;

	public playerLife ()
	{
		canCheck = true;
	}

	public virtual void Start ()
	{
		Health = 100;
		// checkLife runs every 0.5 s starting after half a second, so health regenerates 2 points
		// per second.
		InvokeRepeating ("checkLife", 0.5f, 0.5f);
		spot01.SetActive (true);
		// Read from the PlayerPrefs key GUN; startGame later replaces it with GunJS.gun_Chosen.
		gun_Chosen = PlayerPrefs.GetString ("GUN");
		// ak47 and ump get the extended intro, which starts startGame itself. Other guns play
		// cameraAnimation, and Update watches for its end.
		if (gun_Chosen == "ak47" || gun_Chosen == "ump")
			StartCoroutine (extraAnimation ());
		else
			initialAnimation ();
		Debug.Log (gun_Chosen);
		ammoFirstTime = true;
		secondCanCheck = true;
		PlayerPrefs.SetString ("inMenu", "false");
		// Static fields keep their values while the game runs, so the objective state is cleared
		// here for each new player instance.
		laptops = 0;
		plusLaptop = false;
		objectiveConcluded = false;
		guiInfos.text = " ";
		yellow.SetActive (false);
		red.SetActive (false);
		GunJS.ammo = false;
	}

	public virtual void initialAnimation ()
	{
		gunCamera.SetActive (false);
		FPP.SetActive (false);
		aim.SetActive (false);
		// Registers cameraAnimation under the name that Update polls with IsPlaying.
		mainCamera.GetComponent<Animation> ().AddClip (cameraAnimation, "animation");
		mainCamera.GetComponent<Animation> ().Play ("animation");
		canCheck = true;
	}

	public virtual IEnumerator extraAnimation ()
	{
		Debug.Log ("extra animation");
		// Set before the first yield, so Update never starts a second startGame on the other intro
		// path.
		canCheck = false;
		gunCamera.SetActive (false);
		FPP.SetActive (false);
		aim.SetActive (false);
		mainCamera.GetComponent<Animation> ().Play ("cameraInitialAnimation_2_(extraWeapons)");
		// Waits the clip's own length before starting gameplay.
		yield return new WaitForSeconds(mainCamera.GetComponent<Animation> () ["cameraInitialAnimation_2_(extraWeapons)"].length);
		StartCoroutine (startGame ());
	}

	public virtual void Update ()
	{
		// Started every frame; the coroutine does nothing unless serversSound.touched is set.
		StartCoroutine (checkServers ());
		// The ammo.touchedAmmo flag and trigger contact with an "ammo" tag both route to
		// touchedAmmo.
		if (ammo.touchedAmmo)
			touchedAmmo ();
		if (!initialTip)
			lifeGui.text = RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition (RuntimeServices.op_Addition ("LIFE: ", Health), "\nLaptops: "), laptops), "/5");
		if (initialTip)
			lifeGui.text = " ";
		// Runs once, because canCheck is cleared right after the coroutine starts.
		if (!mainCamera.GetComponent<Animation> ().IsPlaying ("animation") && canCheck) {
			StartCoroutine (startGame ());
			canCheck = false;
		}
		// checkLaptop clears plusLaptop before its first yield, so each pickup is counted once.
		if (plusLaptop)
			StartCoroutine (checkLaptop ());
		if (Seekers) {
			print ("seeker is true");
			// The flag is cleared right after, so the schedule is set up once per raise:
			// seekerSpawner every 5 s after a 5 s delay.
			InvokeRepeating ("seekerSpawner", 5f, 5f);
			Seekers = false;
		}
		// While health stays below 1, youDied is called again each frame.
		if (Health < 1)
			youDied ();
		// Tint bands: 25 to 49 shows yellow, 24 and below shows red, and 50 and up shows neither.
		// For example, 30 is yellow and 10 is red.
		if (Health < 50 && Health > 24) {
			yellow.SetActive (true);
			red.SetActive (false);
		}
		if (Health < 25) {
			red.SetActive (true);
			yellow.SetActive (false);
		}
		if (Health > 49) {
			yellow.SetActive (false);
			red.SetActive (false);
		}
	}

	public virtual IEnumerator startGame ()
	{
		// One second after the intro ends, the player view, crosshair and gun camera come on.
		yield return new WaitForSeconds (1f);
		FPP.SetActive (true);
		aim.SetActive (true);
		gunCamera.SetActive (true);
		gun_Chosen = GunJS.gun_Chosen;
		spot02.SetActive (false);
		spot04.SetActive (false);
		// Each of the four standard guns enables only its own model and its own laptop set. The
		// ump and ak47 cases below enable just their model.
		if (gun_Chosen == "deagle") {
			deagle.SetActive (true);
			mp5.SetActive (false);
			shotgun.SetActive (false);
			stw25.SetActive (false);
			deagleLaptops.SetActive (true);
		}
		if (gun_Chosen == "mp5") {
			deagle.SetActive (false);
			mp5.SetActive (true);
			shotgun.SetActive (false);
			stw25.SetActive (false);
			mp5Laptops.SetActive (true);
		}
		if (gun_Chosen == "shotgun") {
			deagle.SetActive (false);
			mp5.SetActive (false);
			shotgun.SetActive (true);
			stw25.SetActive (false);
			shotgunLaptops.SetActive (true);
		}
		if (gun_Chosen == "stw25") {
			deagle.SetActive (false);
			mp5.SetActive (false);
			shotgun.SetActive (false);
			stw25.SetActive (true);
			stw25Laptops.SetActive (true);
		}
		if (gun_Chosen == "ump")
			ump.SetActive (true);
		if (gun_Chosen == "ak47")
			ak47.SetActive (true);
		yield return new WaitForSeconds (2f);
		// Set two seconds after the weapon appears.
		END.startCountdown = true;
	}

	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == "balaEnemy") {
			// The HUD shows the health before the 5-point hit is taken.
			lifeGui.text = RuntimeServices.op_Addition ("LIFE ", Health);
			Health -= 5;
		}
		if (other.tag == "spawner02")
			spot02.SetActive (true);
		if (other.tag == "spawner03")
			spot03.SetActive (true);
		if (other.tag == "spawner04")
			spot04.SetActive (true);
		if (other.tag == "spawner05")
			spot05.SetActive (true);
		if (other.tag == "spawner06")
			spot06.SetActive (true);
		if (other.tag == "spawner07")
			spot07.SetActive (true);
		if (other.tag == "spawner08")
			spot08.SetActive (true);
		if (other.tag == "spawner09") {
			// On the first entry, spawn09 becomes true, so spot10 is also enabled in the same
			// call. Later entries only re-enable spot10.
			if (!spawn09) {
				spawn09 = true;
				spot09.SetActive (true);
			}
			if (spawn09)
				spot10.SetActive (true);
		}
		if (other.tag == "Servers") {
			// objectiveConcluded is set before the first wait, so re-entering during the sequence
			// does not replay it.
			if (laptops >= 5 && !objectiveConcluded) {
				GetComponent<AudioSource> ().clip = alarm;
				GetComponent<AudioSource> ().Play ();
				objectiveConcluded = true;
				// After a 2 s alarm, the cutscene camera shows for 3 s with the gameplay cameras
				// and spots 04 to 08 off, and then everything is restored.
				yield return new WaitForSeconds (2f);
				aim.SetActive (false);
				gunCamera.SetActive (false);
				mainCamera.SetActive (false);
				FPP.SetActive (false);
				spot04.SetActive (false);
				spot05.SetActive (false);
				spot06.SetActive (false);
				spot07.SetActive (false);
				spot08.SetActive (false);
				animSpot.SetActive (true);
				cameraAnim.SetActive (true);
				secondCanCheck = false;
				yield return new WaitForSeconds (3f);
				aim.SetActive (true);
				cameraAnim.SetActive (false);
				gunCamera.SetActive (true);
				mainCamera.SetActive (true);
				FPP.SetActive (true);
				spot04.SetActive (true);
				spot05.SetActive (true);
				spot06.SetActive (true);
				spot07.SetActive (true);
				spot08.SetActive (true);
				print ("invocado");
			}
			// With four or fewer laptops, touching the server only logs.
			if (laptops <= 4)
				print ("menos que 5");
		}
		if (other.tag == "ammo")
			touchedAmmo ();
	}

	public virtual void checkLife ()
	{
		inMenu = PlayerPrefs.GetString ("inMenu");
		// Regeneration pauses while PlayerPrefs inMenu is not "false" and stops at 100, e.g. 99
		// becomes 100 and then holds.
		if (Health < 100 && inMenu == "false")
			Health++;
	}

	public virtual IEnumerator checkLaptop ()
	{
		// Trace: at 4, this block makes it 5, then the next block sees 5 in the same call and
		// shows the server message for 5 s. At 0, only the last block runs, giving 1. Because that
		// block comes last, the first block does not count the same pickup again.
		if (laptops > 0 && laptops < 5) {
			plusLaptop = false;
			GetComponent<AudioSource> ().clip = beep;
			GetComponent<AudioSource> ().Play ();
			laptops++;
		}
		if (laptops == 5) {
			plusLaptop = false;
			guiInfos.text = "GO TO THE MAIN SERVER!";
			yield return new WaitForSeconds (5f);
			guiInfos.text = " ";
		}
		if (laptops == 0) {
			plusLaptop = false;
			GetComponent<AudioSource> ().clip = beep;
			GetComponent<AudioSource> ().Play ();
			laptops++;
			// Only with the deagle does the first laptop trigger a 10 s serversCamera view, hiding
			// the gameplay views and, through initialTip, the HUD. The text stays 3 s after the
			// views return.
			if (gun_Chosen == "deagle") {
				guiInfos.text = "COLLECT ALL 5 LAPTOPS\nAND GO TO THE MAIN SERVER";
				initialTip = true;
				aim.SetActive (false);
				gunCamera.SetActive (false);
				mainCamera.SetActive (false);
				FPP.SetActive (false);
				spot01.SetActive (false);
				serversCamera.SetActive (true);
				yield return new WaitForSeconds (10f);
				initialTip = false;
				aim.SetActive (true);
				serversCamera.SetActive (false);
				gunCamera.SetActive (true);
				mainCamera.SetActive (true);
				FPP.SetActive (true);
				spot01.SetActive (true);
				yield return new WaitForSeconds (3f);
				guiInfos.text = " ";
			}
		}
	}

	public virtual IEnumerator seekerSpawner ()
	{
		print ("dentro da funcao");
		// Spawns five seekers at the spawner's position and rotation: at 0, 1, 61, 62 and 63 s
		// after the call.
		UnityEngine.Object.Instantiate (seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds (1f);
		UnityEngine.Object.Instantiate (seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds (60f);
		UnityEngine.Object.Instantiate (seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds (1f);
		UnityEngine.Object.Instantiate (seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds (1f);
		UnityEngine.Object.Instantiate (seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
	}

	public virtual void youDied ()
	{
		FPP.SetActive (false);
		lifeGui.text = " ";
		red.SetActive (false);
		yellow.SetActive (false);
		guiInfos.text = "YOU DIED!";
		MainMenu.SetActive (true);
		// A time scale of 0 stops scaled-time waits such as WaitForSeconds, so pending coroutines
		// freeze.
		Time.timeScale = 0f;
	}

	public virtual IEnumerator checkServers ()
	{
		// The flag is consumed on the first check, so one contact runs this once.
		if (serversSound.touched) {
			print ("tocou");
			serversSound.touched = false;
			if (laptops >= 5) {
				print ("mais que 5 laptops");
				if (!objectiveConcluded) {
					print ("invocado");
					GetComponent<AudioSource> ().clip = alarm;
					GetComponent<AudioSource> ().Play ();
					// objectiveConcluded is set after this 2 s alarm wait. The same 3 s cutscene
					// as the trigger path follows.
					yield return new WaitForSeconds (2f);
					objectiveConcluded = true;
					aim.SetActive (false);
					gunCamera.SetActive (false);
					mainCamera.SetActive (false);
					FPP.SetActive (false);
					spot04.SetActive (false);
					spot05.SetActive (false);
					spot06.SetActive (false);
					spot07.SetActive (false);
					spot08.SetActive (false);
					animSpot.SetActive (true);
					cameraAnim.SetActive (true);
					secondCanCheck = false;
					yield return new WaitForSeconds (3f);
					aim.SetActive (true);
					cameraAnim.SetActive (false);
					gunCamera.SetActive (true);
					mainCamera.SetActive (true);
					FPP.SetActive (true);
					spot04.SetActive (true);
					spot05.SetActive (true);
					spot06.SetActive (true);
					spot07.SetActive (true);
					spot08.SetActive (true);
				}
			}
		}
	}

	public virtual void touchedAmmo ()
	{
		// Only the first ammo contact counts: it beeps, enables GunJS.ammo and refills health to
		// 100. Later calls do nothing until Start resets the flag.
		if (ammoFirstTime) {
			GetComponent<AudioSource> ().clip = beep;
			GetComponent<AudioSource> ().Play ();
			GunJS.ammo = true;
			Health = 100;
			ammoFirstTime = false;
		}
	}
}
