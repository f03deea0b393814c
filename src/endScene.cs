/*
 * Shows the last round's kills and time, adds a reward to the stored Money balance, and handles
 * clicks on menu objects. Start launches showInfos, reads the saved kills and time, then a second
 * later zeroes them in PlayerPrefs and adds the reward. Update raycasts each left click: a
 * MainMenu hit plays the click clip and runs loadNewScene, while a latestgame hit opens a store
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class endScene : MonoBehaviour
{
    public AudioClip beep;
    public GUIText text;
    public int kills;
    public int time;
    public AudioClip click;
    public int money;

    public endScene()
    {
    }

    public virtual IEnumerator Start()
    {
        // This starts before kills and time are read, but showInfos waits a second before using
        // them, so the fields are filled by then.
        StartCoroutine(showInfos());
        kills = PlayerPrefs.GetInt("kills");
        time = PlayerPrefs.GetInt("time");
        yield return new WaitForSeconds(1);

        PlayerPrefs.SetInt("kills", 0);
        PlayerPrefs.SetInt("time", 0);
        money = PlayerPrefs.GetInt("Money");
        // Example: Money 1000, 5 kills and 120 seconds give 1000 + 20000 + 500 - 120 = 21380.
        money = money + 20000 + kills * 100 - time;
        PlayerPrefs.SetInt("Money", money);
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var hit = new RaycastHit();
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "MainMenu")
                {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    StartCoroutine(loadNewScene());
                }

                if (hit.transform.tag == "latestgame")
                {
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    Application.OpenURL(
                        "https://play.google.com/store/apps/details?id=com.example.latestgame");
                }
            }
        }
    }

    public virtual IEnumerator loadNewScene()
    {
        yield return new WaitForSeconds(0.1f);
        // A missing bought key reads as 0, which also sends the player to buyScene.
        if (PlayerPrefs.GetInt("bought") == 0)
            Application.LoadLevel("buyScene");
        else
            Application.LoadLevel("Main Menu");
    }

    public virtual IEnumerator showInfos()
    {
        GetComponent<AudioSource>().clip = beep;
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Play();
        text.text = RuntimeServices.op_Addition("Kills: ", kills);
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().Play();
        text.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(
            RuntimeServices.op_Addition(RuntimeServices.op_Addition("Kills: ", kills), "\nTime: "), time),
            " seconds");
    }

    public virtual void Main()
    {
    }
}
