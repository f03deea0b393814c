/*
 * Gives this zombie 100 life and takes 25 for each bala-tagged trigger hit. At zero it spawns
 * inimigo_morto at posicao_inimigo's pose and destroys itself a moment later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class zombieLife : MonoBehaviour
{
    public GameObject inimigo_morto;
    public GameObject posicao_inimigo;
    public int life;

    public zombieLife()
    {
    }

    public virtual void Start()
    {
        life = 100;
    }

    public virtual void Update() =>
        PlayerPrefs.SetInt("zombieLife", life);

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bala")
            life -= 25;

        // This checks for exactly zero: 100 falls to 75, 50, 25, 0, so the fourth hit triggers
        // this.
        if (life == 0)
        {
            Instantiate(inimigo_morto, posicao_inimigo.transform.position,
                posicao_inimigo.transform.rotation);
            StartCoroutine(cloneMorto());
        }
    }

    public virtual IEnumerator cloneMorto()
    {
        yield return new WaitForSeconds(0.01f);
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
