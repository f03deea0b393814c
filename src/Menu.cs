/*
 * Drives a 3D main menu by casting a ray from the main camera on each left click and acting on the
 * tag of the collider hit. Scene objects are shown and hidden to switch between the start screen,
 * the gun carousel and a page of other games. The gun field holds the carousel position, and level
 * decides which guns can be picked. Choices persist through PlayerPrefs: quality, the settings
 * flag that Update mirrors into SettingsBlocker every frame, and the chosen GUN stored before a
 * scene loads.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public AnimationClip deaglemp5;
	public AnimationClip mp5shotgun;
	public AnimationClip shotgunstw25;
	/// <summary>
	/// Carousel position, compared below against deagle, mp5, shotgun, stw25, newrifle and
	/// submachine.
	/// </summary>
	public string gun;
	public GameObject guns;
	public AnimationClip mp5deagle;
	public AnimationClip shotgunmp5;
	public AnimationClip stw25shotgun;
	public AudioClip click;
	public GameObject back;
	public GameObject next;
	public GameObject PLAY;
	public GameObject CHOOSE;
	public GameObject SettingsBlocker;
	public GameObject graphics;
	public GameObject settings;
	public GameObject ixtarel;
	public GameObject block;
	/// <summary>
	/// Unlock level compared with each gun's threshold; nothing in this class assigns it.
	/// </summary>
	public int level;
	public GameObject MoreGames;
	public GameObject OtherGames;
	public GameObject currentMoneyOBJ;
	public int currentMoney;
	public GameObject moneyToPay;
	public GameObject[] buyOptions;
	public int[] moneyToSpend;
	public bool[] isBought;
	public GameObject[] buyRect;
	public GameObject adsIcon;
	public GameObject playGun;
	public GameObject extraMissiontxts;

	/// <summary>
	/// Writes each price as "$" plus moneyToSpend, marks slots 0 to 4 as bought from their saved
	/// flags, and hides the matching buyRect. moneyToSpend, isBought and buyRect must be at least
	/// as long as buyOptions and share its indices. Flags are only set to true here, never cleared.
	/// </summary>
	public virtual void updateBuy()
	{
		for (int counter = 0; counter < buyOptions.Length; counter++) {
			buyOptions[counter].GetComponent<TextMesh>().text = "$" + moneyToSpend[counter];
			if(counter == 0 && PlayerPrefs.GetInt("isBoughtMP5") == 1)
				isBought[counter] = true;
			if(counter == 1 && PlayerPrefs.GetInt("isBoughtSHOTGUN") == 1)
				isBought[counter] = true;
			if(counter == 2 && PlayerPrefs.GetInt("isBoughtSTW") == 1)
				isBought[counter] = true;
			if(counter == 3 && PlayerPrefs.GetInt("isBoughtUMP") == 1)
				isBought[counter] = true;
			if(counter == 4 && PlayerPrefs.GetInt("isBoughtAK47") == 1)
				isBought[counter] = true;
			if(isBought[counter])
				buyRect[counter].SetActive(false);
		}
	}

	public virtual void buyMenu()
	{

	}

	public virtual void Update()
	{
		// Escape closes the settings panel by writing "false", so the check below hides
		// SettingsBlocker in the same frame.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			PlayerPrefs.SetString("settings", "false");
		}
		// A value other than "true" or "false" matches neither check, and SettingsBlocker keeps
		// its scene state.
		if(PlayerPrefs.GetString("settings") == "true")
		{
			SettingsBlocker.SetActive(true);
		}
		if(PlayerPrefs.GetString("settings") == "false")
		{
			SettingsBlocker.SetActive(false);
		}
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only the nearest collider under the cursor counts, and it has one tag, so at most
			// one branch below acts per click.
			if (Physics.Raycast(ray, out hit))
			{        
				if(hit.transform.tag == "low")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					PlayerPrefs.SetString("quality", "low");
				}
				if(hit.transform.tag == "high")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					PlayerPrefs.SetString("quality", "high");
				}
				// Entering the carousel shows the guns, arrows, choose and settings buttons, and
				// shows the saved Money balance.
				if(hit.transform.tag == "PLAY")
				{
					playGun.SetActive(true);
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					guns.SetActive(true);
					back.SetActive(true);
					next.SetActive(true);
					PLAY.SetActive(false);
					settings.SetActive(true);
					ixtarel.SetActive(true);
					CHOOSE.SetActive(true);
					OtherGames.SetActive(true);
					currentMoneyOBJ.GetComponent<TextMesh>().text = "$" + PlayerPrefs.GetInt("Money");
				}
				else if(hit.transform.tag == "NEXT")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					// NEXT steps deagle to mp5 to shotgun to stw25, playing the matching
					// transition clip. It shows block in place of playGun when level is below that
					// gun's unlock. For example, with level 1, mp5 stays open but shotgun is
					// blocked.
					if(gun == "deagle")
					{
						guns.GetComponent<Animation>().Play ("deaglemp5");
						gun = "mp5";
						if(level < 1)
						{
							playGun.SetActive(false);
							block.SetActive(true);
						}
					}
					else if(gun == "mp5")
					{
						guns.GetComponent<Animation>().Play ("mp5shotgun");
						gun = "shotgun";
						if(level < 2)
						{
							playGun.SetActive(false);
							block.SetActive(true);
						}
					}
					else if(gun == "shotgun")
					{
						// Once the code here has run, next ends hidden and playGun is shown, so
						// stw25 is selectable at any level.
						guns.GetComponent<Animation>().Play ("shotgunstw25");
						next.SetActive(true);
						gun = "stw25";
						next.SetActive(false);
						playGun.SetActive(true);
						block.SetActive(false);
					}
				}
				if(hit.transform.tag == "BACK")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					// BACK walks the carousel the other way and lifts the block when it arrives at
					// a gun that level unlocks.
					if(gun == "mp5")
					{
						guns.GetComponent<Animation>().Play ("mp5deagle");
						gun = "deagle";
						block.SetActive(false);
						playGun.SetActive(true);
					}
					else if(gun == "shotgun")
					{
						// Level above 0 unlocks mp5, the same threshold that CHOOSE uses.
						if(level > 0){
							playGun.SetActive(true);
							block.SetActive(false);
						}
						guns.GetComponent<Animation>().Play ("shotgunmp5");
						gun = "mp5";
					}
					else if(gun == "stw25")
					{
						// Shotgun needs level 2, so the block comes back when level is lower.
						if(level < 2)
						{
							block.SetActive(true);
							playGun.SetActive(false);
						}
						guns.GetComponent<Animation>().Play ("stw25shotgun");
						gun = "shotgun";
						next.SetActive(true);
					}
					else if(gun == "newrifle")
					{
						// newrifle and submachine step back one gun and lift the block once level
						// exceeds 2 or 3.
						if(level > 2)
							block.SetActive(false);
						guns.GetComponent<Animation>().Play ("newrifle-stw25");
						gun = "stw25";
						next.SetActive(true);
					}
					else if(gun == "submachine")
					{
						if(level > 3)
							block.SetActive(false);
						guns.GetComponent<Animation>().Play ("submachine-newrifle");
						gun = "newrifle";
						next.SetActive(true);
					}
					else if(gun == "deagle")
					{
						// From the first gun, BACK leaves the carousel and restores the start
						// screen with PLAY visible.
						if(level > 2)
							block.SetActive(false);
						guns.SetActive(false);
						back.SetActive(false);
						next.SetActive(false);
						PLAY.SetActive(true);
						playGun.SetActive(false);
						graphics.SetActive(false);
						settings.SetActive(false);
						ixtarel.SetActive(false);
						CHOOSE.SetActive(false);
					}
				}
				if(hit.transform.tag == "latestgame")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.latestgame");
				// Hides every menu object and shows only the MoreGames page.
				if(hit.transform.tag == "moregames")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					guns.SetActive(false);
					back.SetActive(false);
					next.SetActive(false);
					PLAY.SetActive(false);
					graphics.SetActive(false);
					settings.SetActive(false);
					ixtarel.SetActive(false);
					CHOOSE.SetActive(false);
					OtherGames.SetActive(false);
					MoreGames.SetActive(true);

				}else if(hit.transform.tag == "backToMenu")
				{
					MoreGames.SetActive(false);
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					guns.SetActive(true);
					back.SetActive(true);
					next.SetActive(true);
					PLAY.SetActive(false);
					graphics.SetActive(true);
					settings.SetActive(true);
					ixtarel.SetActive(true);
					CHOOSE.SetActive(true);
					OtherGames.SetActive(true);
				}
				if(hit.transform.tag == "IxtarelStudios")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studioone");
				if(hit.transform.tag == "ValmeDor")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studiotwo");
				if(hit.transform.tag == "DallaNia")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studiothree");
				// Stores the gun under GUN and loads "async" only when level meets that gun's
				// threshold; submachine and newrifle are saved as ump and ak47. For stw25 the
				// "bought" flag picks the scene: 1 loads async, 0 loads Vertical, and any other
				// value stores GUN without loading. With level 1 on shotgun nothing loads, and the
				// log reads "shotgun | 1".
				if(hit.transform.tag == "CHOOSE")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					if(gun == "deagle"){
						PlayerPrefs.SetString("GUN", "deagle");	
						Application.LoadLevel("async");
					}
					if(level >0 &&gun == "mp5"){
						PlayerPrefs.SetString("GUN", "mp5");
						Application.LoadLevel("async");
					}
					if(level > 1 && gun == "shotgun"){
						PlayerPrefs.SetString("GUN", "shotgun");
						Application.LoadLevel("async");
					}
					if(gun == "stw25"){
						PlayerPrefs.SetString("GUN", "stw25");
						if(PlayerPrefs.GetInt("bought") == 1)
							Application.LoadLevel("async");
						if(PlayerPrefs.GetInt("bought") == 0)
							Application.LoadLevel("Vertical");
					}
					if(level > 3 && gun == "submachine"){
						PlayerPrefs.SetString("GUN", "ump");
						Application.LoadLevel("async");
					}
					if(level > 4 && gun == "newrifle"){
						PlayerPrefs.SetString("GUN", "ak47");
						Application.LoadLevel("async");
					}
					Debug.Log(gun + " | " + level);
				}
				if(hit.transform.tag == "link")
					Application.LoadLevel("Vertical");
				// Toggles the flag between "true" and "false"; any other stored value leaves it
				// unchanged.
				if(hit.transform.tag == "settings")
				{
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					if(PlayerPrefs.GetString("settings") == "true")
					{
						PlayerPrefs.SetString("settings", "false");
					}
					else if(PlayerPrefs.GetString("settings") == "false")
					{
						PlayerPrefs.SetString("settings", "true");
					}
				}
			}
		}
	}

	public virtual void Main()
	{
		
	}
	
	public Menu()
	{
	}
}
