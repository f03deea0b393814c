/*
 * Tracks an enemy's life, lowering it when a trigger tagged bala enters by an amount chosen from
 * the gun name copied each frame from GunJS, and swaps in inimigo_morto once life reaches zero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class inimigo : MonoBehaviour
{
	public GameObject inimigo_morto;
	public GameObject posicao_inimigo;
	public int life;
	public string gun_Chosen;
	public virtual void Start()
	{
		this.life = 100;
	}
	public virtual void Update()
	{
		if (this.life <= 0)
		{
			// Destroy takes effect at frame end, so the Instantiate below still runs, using
			// posicao_inimigo's pose.
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Instantiate(this.inimigo_morto, posicao_inimigo.transform.position, posicao_inimigo.transform.rotation);
		}
		this.gun_Chosen = GunJS.gun_Chosen;
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "bala")
		{
			// An unmatched gun name leaves life unchanged; for example, four deagle hits take 100
			// to 0.
			if (this.gun_Chosen == "mp5")
			{
				this.life = this.life - 10;
			}
			if (this.gun_Chosen == "shotgun")
			{
				this.life = 0;
			}
			if (this.gun_Chosen == "deagle")
			{
				this.life = this.life - 25;
			}
			if (this.gun_Chosen == "stw25")
			{
				this.life = this.life - 50;
			}
			if (this.gun_Chosen == "ak47")
			{
				this.life = this.life - 15;
			}
			if (this.gun_Chosen == "ump")
			{
				this.life = this.life - 12;
			}
		}
	}
	public inimigo() { }
}
