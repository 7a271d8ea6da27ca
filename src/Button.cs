using UnityEngine;

/// <summary>
/// A menu button's rect, text, style and sounds.
/// </summary>
public class Button {
	
	protected Rect rect;
	protected string text;
	protected GUIStyle style;
	protected AudioSource clickSound;
	protected AudioSource hoverSound;
	
	public Button(Rect rect, string text, GUIStyle style, AudioSource clickSound, AudioSource hoverSound) {
		this.rect = rect;
		this.text = text;
		this.style = style;
		this.clickSound = clickSound;
		this.hoverSound = hoverSound;
	}
}
