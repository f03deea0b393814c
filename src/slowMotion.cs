/*
 * Toggles slow motion on the action button, switching time scale between 1 and 0.3, and ends it
 * automatically once the slowed time exceeds slowTimeAllowed.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class slowMotion : MonoBehaviour
{
    public float currentSlowMo;
    public float slowTimeAllowed;

    public slowMotion()
    {
        slowTimeAllowed = 2f;
    }

    public virtual void Update()
    {
        if (CFInput.GetButtonDown("action"))
        {
            if (Time.timeScale == 1f)
                Time.timeScale = 0.3f;
            else
                Time.timeScale = 1f;

            // Keeps physics steps matched to game time: 0.02 × 0.3 = 0.006 s while slowed.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }

        if (Time.timeScale == 0.3f)
            currentSlowMo = currentSlowMo + Time.deltaTime;

        if (currentSlowMo > slowTimeAllowed)
        {
            currentSlowMo = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
        }
    }

    public virtual void Main()
    {
    }
}
