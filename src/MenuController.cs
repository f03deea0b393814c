/*
 * Drives a main menu scene from mouse clicks. Each left click casts a ray from the main camera,
 * and the tag of the hit object decides the action: store a quality choice, show or hide menu
 * panels, step through a carousel of guns, open an external link, or load the game scene. The
 * shown gun lives in CurrentGunName and is checked against the level read in Start. PlayerPrefs
 * carries the settings-panel flag, quality, chosen gun, money and purchase flags. Start must run
 * first, because it registers the transition clips that NEXT and BACK play by name.
 */
using UnityEngine;

[System.Serializable]
public class MenuController : MonoBehaviour {

    /// <summary>
    /// Forward transition clips played by NEXT; Start registers each one under its field name so
    /// that Animation.Play can find it by string.
    /// </summary>
    public AnimationClip deaglemp5;
    public AnimationClip mp5shotgun;
    public AnimationClip shotgunstw25;

    /// <summary>
    /// Name of the gun on display; the NEXT, BACK and CHOOSE handlers match on it, in the order
    /// deagle, mp5, shotgun, stw25, newrifle, submachine (index 0 to 5).
    /// </summary>
    public string CurrentGunName;
    public GameObject guns;

    /// <summary>
    /// Reverse transition clips played by BACK, registered in Start the same way.
    /// </summary>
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
    /// <summary>
    /// Overlay shown while the displayed gun is locked; NEXT shows it and BACK hides it, both
    /// comparing level with the gun's index.
    /// </summary>
    public GameObject block;
    /// <summary>
    /// Saved level, read once in Start; gun index N is unlocked when level is at least N, so level
    /// 2 unlocks deagle, mp5 and shotgun.
    /// </summary>
    public int level;
    public GameObject MoreGames;
    public GameObject OtherGames;

    public GameObject currentMoneyOBJ;
    public int currentMoney;

    public GameObject moneyToPay;
    /// <summary>
    /// Parallel arrays indexed by shop slot (price label, price, bought flag, covering rectangle);
    /// updateBuy indexes all four for every slot of buyOptions, so the other arrays must be at
    /// least as long.
    /// </summary>
    public GameObject[] buyOptions;
    public int[] moneyToSpend;

    public bool[] isBought;
    public GameObject[] buyRect;

    void Start() {

        // Time.timeScale persists across scene loads, so it is reset here to keep the menu running
        // at normal speed.
        Time.timeScale = 1;
        block.SetActive(false);

        // A missing key reads as 0, which the PLAY handler treats as a first launch.
        level = PlayerPrefs.GetInt("level");
        //add clips to gun
        guns.GetComponent<Animation>().AddClip(deaglemp5, "deaglemp5");
        guns.GetComponent<Animation>().AddClip(mp5shotgun, "mp5shotgun");
        guns.GetComponent<Animation>().AddClip(shotgunstw25, "shotgunstw25");

        guns.GetComponent<Animation>().AddClip(mp5deagle, "mp5deagle");
        guns.GetComponent<Animation>().AddClip(shotgunmp5, "shotgunmp5");
        guns.GetComponent<Animation>().AddClip(stw25shotgun, "stw25shotgun");


        // Starts in the title state with only PLAY visible; the PLAY handler reveals the gun
        // carousel.
        guns.SetActive(false);
        back.SetActive(false);
        next.SetActive(false);

        PLAY.SetActive(true);

        graphics.SetActive(false);
        settings.SetActive(false);
        ixtarel.SetActive(false);
        CHOOSE.SetActive(false);
        MoreGames.SetActive(false);
        OtherGames.SetActive(false);

        CurrentGunName = "deagle";
        // The settings flag is stored as the string "true" or "false"; Update reads it every frame
        // to show SettingsBlocker, so resetting it here starts with the blocker hidden.
        PlayerPrefs.SetString("settings", "false");

        // Forces a 16:10 aspect ratio whatever the screen shape.
        GetComponent<Camera>().aspect = 1.6f;

        updateBuy();
    }

    /// <summary>
    /// Writes each price as "$" plus the amount, maps slots 0 to 4 to their saved purchase keys,
    /// and hides a slot's buyRect once it is bought. A saved value of 0 never clears a flag already
    /// set to true, and slots past 4 only get their price text.
    /// </summary>
    void updateBuy() {
        for (int i = 0; i < buyOptions.Length; i++) {
            buyOptions[i].GetComponent<TextMesh>().text = "$" + moneyToSpend[i];
            if (i == 0) {
                if (PlayerPrefs.GetInt("isBoughtMP5") == 1) {
                    isBought[i] = true;
                }
            }
            if (i == 1) {
                if (PlayerPrefs.GetInt("isBoughtSHOTGUN") == 1) {
                    isBought[i] = true;
                }
            }
            if (i == 2) {
                if (PlayerPrefs.GetInt("isBoughtSTW") == 1) {
                    isBought[i] = true;
                }
            }
            if (i == 3) {
                if (PlayerPrefs.GetInt("isBoughtUMP") == 1) {
                    isBought[i] = true;
                }
            }
            if (i == 4) {
                if (PlayerPrefs.GetInt("isBoughtAK47") == 1) {
                    isBought[i] = true;
                }
            }
            if (isBought[i] == true) {
                buyRect[i].SetActive(false);
            }
        }
    }

    void buyMenu() {
    }


    void Update() {

        // Escape writes the flag before the checks below, so the blocker hides in the same frame.
        if (Input.GetKeyDown(KeyCode.Escape))
            PlayerPrefs.SetString("settings", "false");
        if (PlayerPrefs.GetString("settings") == "true")
            SettingsBlocker.SetActive(true);

        if (PlayerPrefs.GetString("settings") == "false")
            SettingsBlocker.SetActive(false);

        // Every menu action goes through one raycast per left click, so a button only responds if
        // it has a collider and one of the tags below.
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit)) {
                // The quality tags sit outside the else-if chain below; they only play the click
                // sound and store the choice in PlayerPrefs.
                if (hit.transform.tag == "low") {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    PlayerPrefs.SetString("quality", "low");
                }
                if (hit.transform.tag == "high") {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    PlayerPrefs.SetString("quality", "high");
                }
                if (hit.transform.tag == "PLAY") {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    // On a first launch (saved level 0) PLAY skips the gun choice: it saves level
                    // 5 and the deagle and loads the async scene. The panel changes below still
                    // run in this frame, and the level field itself keeps its old value.
                    if (PlayerPrefs.GetInt("level") == 0) {
                        PlayerPrefs.SetInt("level", 5);
                        PlayerPrefs.SetString("GUN", "deagle");
                        Application.LoadLevel("async");
                    }
                    guns.SetActive(true);
                    back.SetActive(true);
                    next.SetActive(true);

                    PLAY.SetActive(false);

                    settings.SetActive(true);
                    ixtarel.SetActive(true);
                    CHOOSE.SetActive(true);
                    OtherGames.SetActive(true);

                    // Shows the saved money, which is 0 when the key is missing.
                    currentMoneyOBJ.GetComponent<TextMesh>().text = "$" + PlayerPrefs.GetInt("Money");
                }
                else
                if(hit.transform.tag == "NEXT")
                {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    // Each NEXT step plays the forward clip, advances the name, and shows block
                    // when level is below the new gun's index; for example, level 1 moving to
                    // shotgun (index 2) shows it. On submachine nothing matches, and next is
                    // hidden there.
                    if (CurrentGunName == "deagle") {
                        guns.GetComponent<Animation>().Play("deaglemp5");
                        CurrentGunName = "mp5";
                        if (level < 1)
                            block.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "mp5") {
                        guns.GetComponent<Animation>().Play("mp5shotgun");                       
                        CurrentGunName = "shotgun";
                        if (level < 2)
                            block.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "shotgun") {
                        guns.GetComponent<Animation>().Play("shotgunstw25");
                        next.SetActive(true);
                        CurrentGunName = "stw25";
                        if (level < 3)
                            block.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "stw25") {
                        guns.GetComponent<Animation>().Play("stw25-newrifle");
                        next.SetActive(true);
                        CurrentGunName = "newrifle";
                        if (level < 4)
                            block.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "newrifle") {
                        guns.GetComponent<Animation>().Play("newrifle-submachine");
                        next.SetActive(false);
                        CurrentGunName = "submachine";
                        if (level < 5)
                            block.SetActive(true);
                    }
                }
                else
                if (hit.transform.tag == "BACK")
                {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    // Each BACK step moves one position back and hides block when level already
                    // unlocks the gun being returned to; for example, from stw25 with level 2, the
                    // shotgun is unlocked. On deagle it returns to the title state instead.
                    if (CurrentGunName == "mp5") {
                        guns.GetComponent<Animation>().Play("mp5deagle");                        
                        CurrentGunName = "deagle";
                        block.SetActive(false);
                    }
                    else
                    if (CurrentGunName == "shotgun") {
                        if(level > 0)
                            block.SetActive(false);
                        guns.GetComponent<Animation>().Play("shotgunmp5");
                        CurrentGunName = "mp5";
                    }
                    else
                    if (CurrentGunName == "stw25") {
                        if (level > 1)
                            block.SetActive(false);
                        guns.GetComponent<Animation>().Play("stw25shotgun");
                        CurrentGunName = "shotgun";
                        next.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "newrifle") {
                        if (level > 2)
                            block.SetActive(false);
                        guns.GetComponent<Animation>().Play("newrifle-stw25");
                        CurrentGunName = "stw25";
                        next.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "submachine") {
                        if (level > 3)
                            block.SetActive(false);
                        guns.GetComponent<Animation>().Play("submachine-newrifle");
                        CurrentGunName = "newrifle";
                        next.SetActive(true);
                    }
                    else
                    if (CurrentGunName == "deagle") {
                        if (level > 2)
                            block.SetActive(false);
                        guns.SetActive(false);
                        back.SetActive(false);
                        next.SetActive(false);

                        PLAY.SetActive(true);

                        graphics.SetActive(false);
                        settings.SetActive(false);
                        ixtarel.SetActive(false);
                        CHOOSE.SetActive(false);
                    }
                }
                else
                if (hit.transform.tag == "latestgame")
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.latestgame");
                else if (hit.transform.tag == "moregames")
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
                }
                else
                if(hit.transform.tag == "backToMenu")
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
                else
                {
                    // These tag checks are independent ifs, not part of the chain; because a hit
                    // has a single tag, at most one of them matches.
                    if(hit.transform.tag == "IxtarelStudios")
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studiogame");

                    if(hit.transform.tag == "ValmeDor")
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.minigames");

                    if(hit.transform.tag == "DallaNia")
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.partnergame");

                    if(hit.transform.tag == "CHOOSE")
                    {
                        GetComponent<AudioSource>().clip = click;
                        GetComponent<AudioSource>().Play();
                        // Saves the gun key and loads the async scene only when the gun is
                        // unlocked, using the same thresholds as NEXT: newrifle needs a level
                        // above 3 and is saved as "ak47", and submachine needs a level above 4 and
                        // is saved as "ump". A locked choice only reaches the log line.
                        if(CurrentGunName == "deagle")
                        {
                            PlayerPrefs.SetString("GUN","deagle");
                            Application.LoadLevel("async");
                        }
                        if(level > 0 && CurrentGunName == "mp5")
                        {
                            PlayerPrefs.SetString("GUN","mp5");
                            Application.LoadLevel("async");
                        }
                        if(level > 1 && CurrentGunName == "shotgun")
                        {
                            PlayerPrefs.SetString("GUN","shotgun");
                            Application.LoadLevel("async");
                        }
                        if(level > 2 && CurrentGunName == "stw25")
                        {
                            PlayerPrefs.SetString("GUN","stw25");
                            Application.LoadLevel("async");
                        }
                        if(level > 4 && CurrentGunName == "submachine")
                        {
                            PlayerPrefs.SetString("GUN","ump");
                            Application.LoadLevel("async");
                        }
                        if(level > 3 && CurrentGunName == "newrifle")
                        {
                            PlayerPrefs.SetString("GUN","ak47");
                            Application.LoadLevel("async");
                        }
                        Debug.Log(CurrentGunName + " | "+ level );
                    }

                    if(hit.transform.tag == "link")
                        Application.OpenURL("http://www.twitter.com/examplestudio");
                    
                    
                    // Flips the string flag, and Update applies it to SettingsBlocker on the next
                    // frame; any other stored value is left unchanged.
                    if(hit.transform.tag == "settings")
                    {
                        GetComponent<AudioSource>().clip = click;
                        GetComponent<AudioSource>().Play();
                        if (PlayerPrefs.GetString("settings") == "true")
                            PlayerPrefs.SetString("settings", "false");
                        else if (PlayerPrefs.GetString("settings") == "false")
                            PlayerPrefs.SetString("settings", "true");
                    }
                }
            }
        }
    }
}
