/*
 * Sends the bullet straight along its forward axis at 50 units per second, resetting its Rigidbody
 * velocity every physics step.
 */
using UnityEngine;

    public class bullet_move : MonoBehaviour {
		public virtual void Start()
		{
		
		}

		public virtual void FixedUpdate()
		{
	
			GetComponent<Rigidbody>().velocity = transform.forward * 50;
		}

		public virtual void Main()
		{
		
		}
	
	public bullet_move()
	{
	}
}
