/*
 * Shows the end of a survival run. It prints Survival.battlePoints under a title image and offers
 * a store badge, a main-menu button and a restart button, each swapping to a hover texture while
 * the mouse is over it. Start loads the textures and picks the click and hover sounds, and OnGUI
 * reads the score and handles a mouse-down on each area. Restart submits the score through the FOG
 * API and reloads the Survival scene, while the main-menu button leaves without submitting.
 */
using UnityEngine;

public class survivalEnd : MonoBehaviour
{
	public GUISkin skin;
	
	protected float distance;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;

	private Texture iosButton;
	private Texture androidLogo;
	private Texture appleButton_pressed;
	private Texture androidLogo_pressed;
	
	protected Button quit;
	protected Button replay;
	
	protected	Vector2 quitPosition = new Vector2(0, 200);	
	protected	Vector2 replayPosition = new Vector2(0, 200);	
	protected	Vector2 size = new Vector2(300, 50);
	
	private Texture mainMenu;
	private Texture mainMenu_hover;
	private Texture restart;
	private Texture restart_hover;
	private Texture title;
	
	void Start()
	{
		title = Resources.Load("total") as Texture;
		
		quitPosition.x = 20;
		quitPosition.y = Screen.height-60-size.y;
		// The replay position is right-aligned 20 pixels from the edge, so on a 1024-wide screen x
		// = 1024 - 300 - 20 = 704. Both positions sit 60 pixels above the bottom.
		replayPosition.x = Screen.width-size.x-20;
		replayPosition.y = Screen.height-60-size.y;
		
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
		
		mainMenu = Resources.Load("mainMenu") as Texture;
		mainMenu_hover = Resources.Load("mainMenu_hover") as Texture;
		restart = Resources.Load("restart") as Texture;
		restart_hover = Resources.Load("restart_hover") as Texture;
		
		AudioSource[] sources = GetComponents<AudioSource>();
		
		for(int i = 0; i < sources.Length; i++)
		{
			AudioSource source = sources[i];
			if(source.clip.name == "ButtonClick")
			{
				clickSound = source;
			}
			else if(source.clip.name == "ButtonOver")
			{
				hoverSound = source;
			}
		}
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		// The two leading newlines push the score down inside the 160-pixel-high label, which uses
		// the second custom style. The label is drawn before the title, so the title image lands
		// on top of it.
		GUI.Label(new Rect(0, 0, Screen.width, 160), "\n\n" + Survival.battlePoints, skin.customStyles[1]);
		
		Rect titlePosition = new Rect(Screen.width/2-335, 0, 670, 100);
		GUI.DrawTexture(titlePosition, title, ScaleMode.StretchToFill, true, 10);
		
		// The score is read on every OnGUI call, so the value submitted on restart is the one
		// current at the moment of that click.
		int score = Survival.battlePoints;
		Event e = Event.current;
		
		Rect google = new Rect(10, Screen.height-200, 250, 75);
		
		Rect mainMenuPosition = new Rect(10, Screen.height-110, 250, 50);
		if(mainMenuPosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(mainMenuPosition, mainMenu_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(mainMenuPosition, mainMenu, ScaleMode.StretchToFill, true, 10);
		}
		
		// Restart mirrors the main-menu button: its right edge is 20 pixels in from the screen
		// edge, it sits 110 pixels above the bottom, and it is 50 tall.
		Rect restartPosition = new Rect(Screen.width-270, Screen.height-110, 250, 50);
		if(restartPosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(restartPosition, restart_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(restartPosition, restart, ScaleMode.StretchToFill, true, 10);
		}
		
		Rect apple = new Rect(Screen.width-270, Screen.height-200, 250, 75);
		
		if(google.Contains(e.mousePosition))
		{
			GUI.DrawTexture(google, androidLogo_pressed, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(google, androidLogo, ScaleMode.StretchToFill, true, 10);
		}
		
		if(e.type == EventType.mouseDown)
		{
			if(google.Contains(e.mousePosition))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/details?id=com.fog.cobratest");
			}
			
			if(restartPosition.Contains(e.mousePosition))
			{
				// The score is sent with no callback, once per restart, then the survival scene loads.
				FOG.API.SubmitScore(score, null);
				Debug.Log("submitting score: "+score);
				Application.LoadLevel("Survival");
				
			}
			if(mainMenuPosition.Contains(e.mousePosition))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
