/*
 * Shows the level-complete screen. Start loads the title, main-menu and store-badge textures and
 * picks the click and hover sounds. Each OnGUI pass then draws the title, a message label, the
 * store badge and a main-menu button, swapping each image to its hover texture while the mouse is
 * over it. A mouse-down on the badge opens the store page, and one on the main-menu button loads
 * the MainMenu scene.
 */
using UnityEngine;

public class WinGUI : MonoBehaviour
{
	public GUISkin skin;
	
	protected float distance;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;
	
	protected	Vector2 position = new Vector2(0, 200);	
	protected	Vector2 size = new Vector2(370, 50);
	
	private Texture iosButton;
	private Texture androidLogo;
	private Texture appleButton_pressed;
	private Texture androidLogo_pressed;
	private Texture title;
	private Texture mainMenu;
	private Texture mainMenu_hover;
	
	void Start()
	{
		title = Resources.Load("complete") as Texture;
		
		// This centres position horizontally and places it 60 pixels above the bottom: on a 1024
		// by 768 screen, x = 512 - 185 = 327 and y = 768 - 60 - 50 = 658.
		position.x = Screen.width/2-size.x/2;
		position.y = Screen.height-60-size.y;
		
		mainMenu = Resources.Load("mainMenu") as Texture;
		mainMenu_hover = Resources.Load("mainMenu_hover") as Texture;
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
		
		AudioSource[] sources = GetComponents<AudioSource>();
		// A source whose clip is named neither ButtonClick nor ButtonOver is ignored, and when
		// names repeat the last match is kept.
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
		Rect titlePosition = new Rect(Screen.width/2-335, 0, 670, 100);
		GUI.DrawTexture(titlePosition, title, ScaleMode.StretchToFill, true, 10);
		
		// The label spans the full width and the top 260 pixels and uses the third custom style of
		// the skin, so skin must hold at least three custom styles.
		GUI.Label(new Rect(0, 0, Screen.width, 260), "TRY SURVIVAL MODE TO\nCOMPETE FOR A HIGH SCORE", skin.customStyles[2]);
		
		
		Rect apple = new Rect(Screen.width-250, Screen.height-210, 250, 75);
		
		Rect google = new Rect(Screen.width-250, Screen.height-130, 250, 75);
		Event e = Event.current;
		if(google.Contains(e.mousePosition))
		{
			GUI.DrawTexture(google, androidLogo_pressed, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(google, androidLogo, ScaleMode.StretchToFill, true, 10);
		}
		
		Rect mainMenuPosition = new Rect(10, Screen.height-110, 250, 50);
		if(mainMenuPosition.Contains(e.mousePosition))
		{
			GUI.DrawTexture(mainMenuPosition, mainMenu_hover, ScaleMode.StretchToFill, true, 10);
		} else
		{
			GUI.DrawTexture(mainMenuPosition, mainMenu, ScaleMode.StretchToFill, true, 10);
		}
		
		if(e.type == EventType.mouseDown)
		{
			if(google.Contains(e.mousePosition))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/details?id=com.fog.cobratest");
			}
			if(mainMenuPosition.Contains(e.mousePosition))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
