/*
 * Shows a level-select screen as a grid of 4 by 3 tiles, each 160×135, centred on screen. Tiles 1
 * to 10 are missions gated by Globals.levelUnlocked, tile 11 opens survival and tile 12 returns to
 * the main menu. Start loads the tile, lock, title and back textures plus the icons. OnGUI draws
 * the grid and loads a scene when a mouse-down event lands on an open tile.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public GUISkin skin;

	protected float distance;
	
	protected AudioSource clickSound;
	protected AudioSource hoverSound;
	
	protected Vector2 position = new Vector2(0, 200);
	protected Vector2 size = new Vector2(330, 50);

	protected Button startWar;
	protected Button startSurvival;
	
	protected Button playMoreGames;
	protected Button addThisGame;
	
	/// <summary>
	/// Tile n draws iconList[n], which Start loads from "level" + n.
	/// </summary>
	private Texture[] iconList = new Texture[13];
	
	// Use this for initialization
	void Start () 
	{
		androidLogo = Resources.Load("androidButton") as Texture;
		androidLogo_pressed = Resources.Load("androidButton_pressed") as Texture;
		
		iosButton = Resources.Load("iosButton") as Texture;
		appleButton_pressed = Resources.Load("appleButton_pressed") as Texture;
		
		level_ButtonPressed = Resources.Load("levelSelectPressed") as Texture;
		level_Button = Resources.Load("levelSelect") as Texture;
		
		locked = Resources.Load("locked") as Texture;
		
		levelSelect = Resources.Load("levelSelectTitle") as Texture;
		
		back_ButtonPressed = Resources.Load("back_hover") as Texture;
		back_Button = Resources.Load("back") as Texture;
		
		for (int i = 0; i < 13; i++)
		{
			iconList[i] = Resources.Load("level" + i) as Texture;
		}
		
		position.x = (Screen.width / 2) - (size.x / 2);
		position.x = 20;
		
		position.y = Screen.height - 20 - 4 * size.y + 3 * distance;
		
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
	
	
	Texture cobraLogo;
	Texture androidLogo, iosButton, appleButton_pressed, androidLogo_pressed;
	Texture level_Button, level_ButtonPressed, locked, levelSelect, back_Button, back_ButtonPressed;
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		Event e = Event.current;
		
		Rect levelSelectRect = new Rect(Screen.width / 2 - 308, 0, 616, 236);
		
		Rect levelSelectTitleRect = new Rect(Screen.width / 2 - 335, 0, 670, 100);
		
		GUI.DrawTexture(levelSelectTitleRect, levelSelect, ScaleMode.StretchToFill, true, 10);
		
		Rect playButton = new Rect(Screen.width - 250, Screen.height - 130, 250, 75);
		
		// Grid origin: 4 tiles of 160 make 640 wide and 3 rows of 135 make 405 high, so the
		// offsets centre the grid; the integer expression 135 * 3 / 2 gives 202.
		Vector2 positionLevel = new Vector2(Screen.width / 2 - 320, 0 + Screen.height / 2 - 135 * 3 / 2);
		
		// Tiles are numbered row by row from the top left, so row i, column j holds i * 4 + j + 1.
		int levelNumber = 1;
		
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				Rect levelRect = new Rect(positionLevel.x + 160 * j, positionLevel.y + 135 * i, 160, 135);
				
				// Tiles 11 and 12 are open at any progress. With levelUnlocked 3, tiles 1 to 3 and
				// 11 to 12 respond, while 4 to 10 show the lock and ignore clicks.
				if (levelNumber <= Globals.levelUnlocked || levelNumber > 10)
				{
					if (levelNumber != 12)
					{
						if (levelRect.Contains(e.mousePosition))
						{
							GUI.DrawTexture(levelRect, level_ButtonPressed, ScaleMode.StretchToFill, true, 10);
						}
						else
						{
							GUI.DrawTexture(levelRect, level_Button, ScaleMode.StretchToFill, true, 10);
						}
						
						// The icon sits 21 px right and 12 px down inside its tile.
						GUI.DrawTexture(new Rect(positionLevel.x + 160 * j + 21, positionLevel.y + 135 * i + 12, 119, 116), iconList[levelNumber], ScaleMode.StretchToFill, true, 10);
					}
					else
					{
						if (levelRect.Contains(e.mousePosition))
						{
							GUI.DrawTexture(levelRect, back_ButtonPressed, ScaleMode.StretchToFill, true, 10);
						}	
						else
						{
							GUI.DrawTexture(levelRect, back_Button, ScaleMode.StretchToFill, true, 10);
						}
					}
					
					if (e.type == EventType.mouseDown)
					{
						if (levelRect.Contains(e.mousePosition))
						{
							// Scene names are built from the number: 3 loads "Mission03", 10 loads
							// "Mission10".
							if (levelNumber <= 9)
							{
								Application.LoadLevel("Mission0" + levelNumber);
							}
							else if (levelNumber == 10)
							{
								Application.LoadLevel("Mission" + levelNumber);
							}
							else if (levelNumber == 11)
							{
								Application.LoadLevel("Survival");
							}
							else if (levelNumber == 12)
							{
								Application.LoadLevel("MainMenu");
							}
						}
					}
				}
				else
				{
					// Locked level
					GUI.DrawTexture(levelRect, locked, ScaleMode.StretchToFill, true, 10);
				}
				levelNumber++;
			}
		}
	}
}
