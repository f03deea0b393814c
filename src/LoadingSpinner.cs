/*
 * Spins a texture in the middle of the screen while loading is set, and on start shows a hint
 * chosen by the saved level. Update adds rotSpeed degrees per second to rotAngle, and OnGUI
 * rotates the GUI matrix by that angle before drawing the texture.
 */
using UnityEngine;

    public class LoadingSpinner : MonoBehaviour {
		public bool loading;

		public Texture loadingTexture;

		public float size;
		float rotAngle;
		public float rotSpeed;
		public GUIText text;

		public int level;

		public LoadingSpinner()
		{
			size = 70f;
			rotSpeed = 300.0f;
		}

		public virtual void Start()
		{
			level = PlayerPrefs.GetInt("level");
			// A missing "level" key reads as 0, so a fresh save gets the mission text and any
			// level of 1 or more gets the health tip.
			if(level < 1)
			{
				text.text = "MISSION: COLLECT ALL LAPTOPS\n" +
					"AND GO TO THE MAIN SERVER";
			}else{
				text.text = "TIP: WHEN YOUR LIFE IS LOW, A WARNING WILL APPEAR ON THE SCREEN.\n" +
					"YELLOW MEANS LESS THAN 50 AND RED MEANS LESS THAN 25";
			
			}
		}
	
		// Update is called once per frame
		public virtual void Update()
		{
			if (loading)
	    		rotAngle += (rotSpeed * Time.deltaTime);
		}

		public virtual void OnGUI()
		{
			if (loading)
			{
			// Pivot around the middle of the screen, where the texture is drawn.
		    Vector2 pivot = new Vector2(Screen.width / 2, Screen.height / 2);

		    // Rotate around said pivot 
	    	GUIUtility.RotateAroundPivot (rotAngle % 360, pivot);
			// The rect is size pixels square and centred on the same pivot, so the texture turns
			// in place.
			GUI.DrawTexture(new Rect ((Screen.width - size) / 2, (Screen.height - size) / 2, size, size), loadingTexture);
			}
		}

		public virtual void Main()
		{
		
		}
	
	}
