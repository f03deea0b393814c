/*
 * Clears the shared touch flag and GunJS.ammo when each instance starts, then raises the flag when
 * a Player-tagged collider enters the trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ammo : MonoBehaviour
{
    [NonSerialized]
    public static bool touchedAmmo;

        static ammo()
    {
    }

    public ammo()
    {
    }

    public virtual void Start()
    {
        GunJS.ammo = false;
        touchedAmmo = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            touchedAmmo = true;
    }

    public virtual void Main()
    {
    }
}
