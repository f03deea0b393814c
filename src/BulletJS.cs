/*
 * Bullet object that destroys itself on its first trigger contact or once it has existed longer
 * than maxLifetime seconds.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/BulletJS")]
public class BulletJS : MonoBehaviour
{
	private GunJS gun;

	public float maxLifetime;

	private float lifetime;

	public BulletJS()
	{
		maxLifetime = 5f;
	}

	public virtual void Init(GunJS gun)
	{
		this.gun = gun;
		lifetime = 0f;
	}

	public virtual void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so lifetime counts simulated
		// seconds from the last Init.
		lifetime += Time.deltaTime;
		if (this.lifetime > this.maxLifetime)
		{
			GameObject.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider objectHit)
	{
		GameObject.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
