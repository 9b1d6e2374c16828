using UnityEngine;
using System.Collections;

[System.Serializable]
public class FPS : MonoBehaviour {
	
	public Rect startRect  = new Rect( 10, 10, 75, 50 ); // The rect the window is initially displayed at.
	public bool updateColor  = true; // Do you want the color to change if the FPS gets low
	public bool allowDrag  = true; // Do you want to allow the dragging of the FPS window
	public float frequency  = 0.5f; // The update frequency of the fps
	public int nbDecimal  = 1; // How many decimal do you want to display
	
	private float accum   = 0; // FPS accumulated over the interval
	private int frames  = 0; // Frames drawn over the interval
	private Color color  = Color.white; // The color of the GUI, depending of the FPS ( R < 10 < Y < 30 < G )
	private string sFPS  = ""; // The fps formatted into a string.
	private GUIStyle style ; // The style the text will be displayed at, based en defaultSkin.label.
	
	
	public virtual IEnumerator Start() {
		accum = 0;
		frames = 1;
		while( Application.isPlaying )
		{
			// Averages the per-frame rates summed in Update; frames starts at 1 so the first pass
			// divides by 1, and the guard keeps a zero count from dividing by zero.
			float fps = accum / (  ( frames <= 0 ) ? 1 : frames); // Update the FPS
			// Decimal count is clamped to 0..10, so nbDecimal 1 builds the format "f1" and 59.46
			// shows as "59.5".
			sFPS = fps.ToString( "f" + Mathf.Clamp( nbDecimal, 0, 10 ) );
			
			// Below 30 is yellow, at or below 10 is red, 30 and up is green.
			color = ( fps < 30 ) ? ( (fps <= 10 ) ? Color.red : Color.yellow ) : Color.green;
			accum = 0;
			frames = 0;
			
			yield return new WaitForSeconds( frequency );
		}
	}
	
	public virtual void Update() {
		// Adds this frame's rate scaled by timeScale, so 0.016 s at timeScale 1 adds 62.5; with
		// timeScale 0 it adds nothing.
		accum += ( Time.timeScale == 0 ) ? 0 : Time.timeScale / Time.deltaTime;
		++frames;
	}
	
	// Draw the window.
	public virtual void OnGUI () {
		if( style == null )
		{
			style = new GUIStyle( GUI.skin.label );
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
		}
		
		GUI.color = ( updateColor ) ? color : Color.white;
		// The returned rect is written back so a drag moves the window on later frames.
		startRect = GUI.Window( 0, startRect, DoMyWindow, "" );
	}
	
	// Make the contents of the window
	public virtual void DoMyWindow ( int windowID  ) {
		GUI.Label( new Rect( 0,0, startRect.width, startRect.height ), sFPS + " FPS", style );
		if( allowDrag )
			GUI.DragWindow( new Rect( 0,0, Screen.width, Screen.height ) );
	}
}
