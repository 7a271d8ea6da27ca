/*
 * Draws the mission-failed screen: a title image across the top, a store button at the lower right
 * and a main-menu button at the lower left. Each OnGUI call picks the hover or normal texture from
 * the mouse position. A mouse-down over a button either opens an external page through FOG.API or
 * loads the "MainMenu" scene.
 */
using UnityEngine;

public class LoseGUI : MonoBehaviour {
	#region Public Variables
	public GUISkin skin;
	#endregion
	
	#region Private Variables
	protected float distance;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;

	private Texture mainMenu, mainMenu_hover;
	
	private Texture iosButton, androidLogo, appleButton_pressed, androidLogo_pressed;
	private Texture title;
	
	protected Button quit;
	protected Button replay;
	protected Vector2 quitPosition = new Vector2(0, 200);
	protected Vector2 replayPosition = new Vector2(0, 200);
	protected Vector2 size = new Vector2(300, 50);
	
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		title = Resources.Load("failed") as Texture;
	
		// With a size of 300×50, quit sits 20 px from the left and replay 20 px from the right
		// edge, both with their tops 110 px above the bottom.
		quitPosition.x = 20;
		quitPosition.y = Screen.height - 60 - size.y;

		replayPosition.x = Screen.width - size.x - 20;
		replayPosition.y = Screen.height - 60 - size.y;
		
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
		
		mainMenu = Resources.Load("mainMenu") as Texture;
		mainMenu_hover = Resources.Load("mainMenu_hover") as Texture;
		
		for (int i = 0; i < GetComponents<AudioSource>().Length; i++)
		{
			AudioSource audioSource = GetComponents<AudioSource>()[i];
			if (audioSource.clip.name == "ButtonClick")
			{
				clickSound = audioSource;
			}
			if (audioSource.clip.name == "ButtonOver")
			{
				hoverSound = audioSource;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		
		// The 670-wide title is centred by starting it at half the screen width minus 335.
		Rect loseTitleRect = new Rect(Screen.width / 2 - 335, 0, 670, 100);
		
		GUI.DrawTexture(loseTitleRect, title, ScaleMode.StretchToFill, true, 10);
		
		Rect playButton = new Rect(Screen.width - 270, Screen.height - 130 - 95, 250, 75);
		
		Event e = Event.current;
		
		Rect androidButton = new Rect(Screen.width - 270, Screen.height - 130 - 10, 250, 75);
		
		if (androidButton.Contains(e.mousePosition))
		{
			GUI.DrawTexture(androidButton, androidLogo_pressed, ScaleMode.StretchToFill, true, 10);
		}
		else
		{
			GUI.DrawTexture(androidButton, androidLogo, ScaleMode.StretchToFill, true, 10);
		}
		
		Rect mainMenuButton = new Rect(10, Screen.height - 110, 250, 50);
		
		if (mainMenuButton.Contains(e.mousePosition))
		{
			GUI.DrawTexture(mainMenuButton, mainMenu_hover, ScaleMode.StretchToFill, true, 10);
		}
		else
		{
			GUI.DrawTexture(mainMenuButton, mainMenu, ScaleMode.StretchToFill, true, 10);
		}
		
		// Clicks come from the raw mouseDown event rather than GUI.Button, so both the hover
		// textures and the actions depend only on the rectangle tests.
		if (e.type == EventType.mouseDown)
		{
			if (androidButton.Contains(e.mousePosition))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/details?id=com.example.cobratest");
			}
			
			if (mainMenuButton.Contains(e.mousePosition))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
