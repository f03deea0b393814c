/*
 * Logs a message when a left click hits an Action-tagged collider, but only while this object is
 * inside a trigger. OnTriggerEnter sets boxTocou, OnTriggerExit clears it, and Update casts its
 * ray only while the flag is set.
 */
using UnityEngine;

public class boxTest : MonoBehaviour 
{
	public bool boxTocou;

		public virtual void Start()
		{
			boxTocou = false;
		}

		public virtual void Update()
		{
			if(boxTocou == true)
			{
					if (Input.GetMouseButtonDown(0))
					{
						RaycastHit hit = new RaycastHit();
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit))
						{        
							if(hit.transform.tag == "Action")
							{
						print("mouse clicou");
							}
						}
					
					}
			}
		}

		public virtual void OnTriggerEnter()
		{
			boxTocou = true;
		}

		public virtual void OnTriggerExit()
		{
			boxTocou = false;
		}
		
		public virtual void Main()
		{
		
		}
	
	}
