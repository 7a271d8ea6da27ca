/*
 * Runs the main menu: on start it configures and initialises the FOG API, loads the menu textures
 * from Resources and picks the click and hover sounds. Each OnGUI pass then draws the title, a
 * store badge and three image buttons, each swapping to a hover texture while the mouse is over
 * it. A mouse-down on a button opens a page or loads the LevelSelect or Survival scene. When
 * initialisation reports success, gameLoaded asks the API for stored data, and OnStorageLoaded
 * copies its last_level value into Globals.levelUnlocked.
 */
using UnityEngine;

public class MainMenuGui : MonoBehaviour
{
	public GUISkin skin;
	
	protected float distance;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;
	
	protected Button startWar;
	protected Button startSurvival;
	protected Button playMoreGames;
	protected Button addThisGame;
	
	protected	Vector2 position = new Vector2(0, 200);	
	protected	Vector2 size = new Vector2(330, 50);
	
	private Texture cobraLogo;
	private Texture iosButton;
	private Texture androidLogo;
	private Texture appleButton_pressed;
	private Texture androidLogo_pressed;
	private Texture startGame;
	private Texture startGame_hover;
	private Texture survivalMode;
	private Texture survivalMode_hover;
	private Texture addButton;
	private Texture addButton_hover;
	
	void Start()
	{
		string appId = "YOUR_APP_ID";		// your app id given to you by the games service
		string appKey = "YOUR_APP_KEY";	// your app key given to you by the games service
		string uniqueUserId = "YOUR_UNIQUE_USER_ID";	// your unique secret user id
		
		FOG.API.SetLanguage("en");
		FOG.API.setGameName("cobra-striker");
		
		FOG.API.SetMode(APIMode.Live);
		FOG.API.user.userId = 531102;
		
		// gameLoaded is passed in as the callback, so the storage request it makes only starts
		// once initialisation has reported its result.
		FOG.API.Initialise(appId, appKey, uniqueUserId, gameLoaded);
		
		Debug.Log("logged in probably...");
		
		cobraLogo = Resources.Load("CobraStrikerTitle") as Texture;
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
		startGame = Resources.Load("startGame") as Texture;
		startGame_hover = Resources.Load("startGame_hover") as Texture;
		survivalMode = Resources.Load("survivalMode") as Texture;
		survivalMode_hover = Resources.Load("survivalMode_hover") as Texture;
		addButton = Resources.Load("add") as Texture;
		addButton_hover = Resources.Load("add_hover") as Texture;
		
		position.x = Screen.width/2-size.x/2;
		position.x = 20;
		// With distance at 0 and size.y at 50, a 768-pixel-high screen gives 768 - 20 - 4*50 + 0 =
		// 548.
		position.y = Screen.height-20-4*size.y+3*distance;
		
		AudioSource[] sources = GetComponents<AudioSource>();
		
		// Sounds are picked by clip name. If several sources share a name, the last one wins, and
		// a name with no match leaves that field null, which is then passed on to each Button.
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
		// The buttons stack downward from position, each one size.y plus distance below the one
		// before.
		startWar = new Button(new Rect(position.x, position.y, size.x, size.y), "START WAR", skin.button, clickSound, hoverSound);
		startSurvival = new Button(new Rect(position.x, position.y+distance+size.y, size.x, size.y), "START SURVIVAL MODE", skin.button, clickSound, hoverSound);
		playMoreGames = new Button(new Rect(position.x, position.y+2*distance+2*size.y, size.x, size.y), "ADD THIS GAME TO YOUR\nWEBSITE", skin.button, clickSound, hoverSound);
	}
	void gameLoaded(bool success)
	{
		// Stored data is only requested after a successful initialisation. On failure nothing is
		// loaded and levelUnlocked keeps its current value.
		if(success)
		{			
			FOG.API.LoadStorage(OnStorageLoaded);
		}
		else
		{
			Debug.Log("failed to load storage");
		}
	}
	
	private void OnStorageLoaded(JSONObject data)
	{
		// A missing last_level key leaves Globals.levelUnlocked unchanged. The numeric value is
		// cast to int, so 4.0 becomes 4 and a fraction such as 4.7 is cut to 4.
		if(data["last_level"]!=null)
		{
			Debug.Log("Loading level number: "+((int)data["last_level"].n));
			Globals.levelUnlocked = (int)(data["last_level"].n);
		}
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		// The logo is 616 wide and offset left by half of that, so it is centred: on a 1024-wide
		// screen it spans x 204 to 820.
		Rect cobraLogoPosition = new Rect(Screen.width/2-308, 0, 616, 236);
		GUI.DrawTexture(cobraLogoPosition, cobraLogo, ScaleMode.StretchToFill, true, 10);
		
		// Hover is tested against the current event's mouse position on every OnGUI call, so the
		// texture swaps as soon as the pointer enters the rectangle.
		Rect google = new Rect(Screen.width-250, Screen.height-130, 250, 75);
		Event e = Event.current;
		if(google.Contains(e.mousePosition))
		{
			GUI.DrawTexture(google, androidLogo_pressed, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(google, androidLogo, ScaleMode.StretchToFill, true, 10);
		}
		
		// The three left buttons sit 205, 155 and 105 pixels above the bottom and are each 50
		// tall, so they touch without overlapping.
		Rect startGamePosition = new Rect(0, Screen.height-205, 250, 50);
		if(startGamePosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(startGamePosition, startGame_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(startGamePosition, startGame, ScaleMode.StretchToFill, true, 10);
		}	
		
		Rect survivalPosition = new Rect(0, Screen.height-155, 250, 50);
		if(survivalPosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(survivalPosition, survivalMode_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(survivalPosition, survivalMode, ScaleMode.StretchToFill, true, 10);
		}
		
		Rect addPosition = new Rect(0, Screen.height-105, 250, 50);
		if(addPosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(addPosition, addButton_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(addPosition, addButton, ScaleMode.StretchToFill, true, 10);
		}
		
		// Each rectangle is tested on its own, and these are the same rectangles that were just
		// drawn, so the click areas match what is on screen.
		if(e.type == EventType.mouseDown)
		{
			if(google.Contains(e.mousePosition))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/details?id=com.fog.cobratest");
			}
			if(startGamePosition.Contains(e.mousePosition))
			{
				Application.LoadLevel("LevelSelect");
			}
			if(survivalPosition.Contains(e.mousePosition))
			{
				Application.LoadLevel("Survival");
			}
			if(addPosition.Contains(e.mousePosition))
			{
				FOG.API.GoToURL("http://www.games-portal.example");
			}
		}
	}
}
