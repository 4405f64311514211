/*
 * Draws the HUD with Unity's immediate-mode GUI: a health bar clipped to current health, the score
 * and hi-score, a bottom message and a centred important message. RecieveMessage and
 * RecieveImportantMessage start message animations, and Update advances them each frame. The
 * static UpdateString refreshes the score text and starts a font-size bounce, so
 * gameManager.IncreaseScore can call it without an instance. Start builds the styles and loads the
 * textures that OnGUI draws with.
 */
using UnityEngine;

public class UIScript : MonoBehaviour {
	/// <summary>
	/// Static so the static UpdateString can rewrite them; all instances share them.
	/// </summary>
	static string m_scoreStr;
	static string m_hiScoreStr;
	string m_messageStr;
	string m_importantMessage;
	GUIStyle m_style1;
	GUIStyle m_messageStyle;
	GUIStyle m_importantMessageStyle;
	Texture2D m_healthBarTexture;
	Texture2D m_healthTexture;
	static bool s_bScoreBounce;
	static bool s_bGoingUp;
	bool m_bDisplayMessage;
	bool m_bDisplayImportantMessage;
	/// <summary>
	/// Float copy of m_style1.fontSize, so fractional per-frame growth adds up instead of being
	/// lost to the int font size.
	/// </summary>
	float m_fontIncrease;
	float m_messageAlphaSolidTimer;
	float m_messageImportantTimer;
	float m_messageMaxTime;
	// Use this for initialization
	void Start () {
		m_scoreStr = "Score: " + 0;
		m_hiScoreStr = "Hi-Score: " + gameManager.GetHiScore();
		m_style1 = new GUIStyle ();
		m_messageStyle = new GUIStyle ();
		m_importantMessageStyle = new GUIStyle ();
		m_style1.normal.textColor = Color.white;
		m_messageStyle.normal.textColor = Color.white;
		m_importantMessageStyle.normal.textColor = Color.white;
		m_style1.fontSize = 24;
		m_messageStyle.fontSize = 24;
		m_importantMessageStyle.fontSize = 32;
		m_healthBarTexture = (Texture2D)Resources.Load ("healthBarTexture");
		m_healthTexture = (Texture2D)Resources.Load ("healthTexture");
		m_fontIncrease = m_style1.fontSize;
		m_messageMaxTime = 5;
		m_messageAlphaSolidTimer = m_messageMaxTime;
		m_messageImportantTimer = m_messageMaxTime;
	}
	
	// Update is called once per frame
	void Update () {
		// Normal message stays fully opaque for m_messageMaxTime (5 seconds), then loses 0.05
		// alpha per frame and hides after about 20 frames.
		if(m_bDisplayMessage)
		{
			if(m_messageAlphaSolidTimer > 0)
			{
				m_messageStyle.normal.textColor = Color.white;
				m_messageAlphaSolidTimer -= 1.0f * Time.deltaTime;
			}
			else if(m_messageAlphaSolidTimer <= 0)
			{
				m_messageStyle.normal.textColor = new Color (m_messageStyle.normal.textColor.r,
				                                             m_messageStyle.normal.textColor.g,
				                                             m_messageStyle.normal.textColor.b,
				                                             m_messageStyle.normal.textColor.a - 0.05f);
				if(m_messageStyle.normal.textColor.a <= 0.0f)
					m_bDisplayMessage = false;
			}
		}
		if(m_bDisplayImportantMessage)
		{
			// The important message first loses 0.05 green and blue per frame, turning red, and
			// gains one font point per frame: about 20 frames, taking size 32 to about 52. It then
			// holds red for 2.5 seconds, because the 5-second timer drops at twice real time.
			// Finally it fades out and is reset to white and size 32 for the next message.
			if( m_importantMessageStyle.normal.textColor.g > 0.0f || m_importantMessageStyle.normal.textColor.b > 0.0f)
			{
				m_importantMessageStyle.normal.textColor = new Color(m_importantMessageStyle.normal.textColor.r,
				                                                     m_importantMessageStyle.normal.textColor.g - 0.05f,
				                                                     m_importantMessageStyle.normal.textColor.b - 0.05f,
				                                                     m_importantMessageStyle.normal.textColor.a);
				m_importantMessageStyle.fontSize ++;
			}
			else if(m_messageImportantTimer > 0.0f)
			{
				m_importantMessageStyle.normal.textColor = Color.red;
				m_messageImportantTimer -= 2.0f * Time.deltaTime;
			}
			else if(m_messageImportantTimer <= 0)
			{
				m_importantMessageStyle.normal.textColor = new Color (m_importantMessageStyle.normal.textColor.r,
				                                                      m_importantMessageStyle.normal.textColor.g,
				                                                      m_importantMessageStyle.normal.textColor.b,
				                                                      m_importantMessageStyle.normal.textColor.a - 0.05f);
				if(m_importantMessageStyle.normal.textColor.a <= 0.0f)
				{
					m_bDisplayImportantMessage = false;
					m_importantMessageStyle.normal.textColor = Color.white;
					m_importantMessageStyle.fontSize = 32;
				}
			}
		}
		// Score bounce: the font grows at 40 points per second up to 32, then s_bGoingUp clears
		// and it shrinks back to 24. The colour shifts each frame and snaps back to white at the
		// end.
		if(s_bScoreBounce)
		{
			if(m_style1.fontSize < 32 && s_bGoingUp)
			{
				m_fontIncrease += 40.0f * Time.deltaTime;
				m_style1.fontSize = (int)m_fontIncrease;
				m_style1.normal.textColor += new Color(m_style1.normal.textColor.r, 
				                                       m_style1.normal.textColor.g, 
				                                       m_style1.normal.textColor.b - 15) * Time.deltaTime;
			}
			else if(m_style1.fontSize > 24)
			{
				if(s_bGoingUp)
					s_bGoingUp = false;
				m_fontIncrease -= 40.0f * Time.deltaTime;
				m_style1.fontSize = (int)m_fontIncrease;
				m_style1.normal.textColor += new Color(m_style1.normal.textColor.r, 
				                                       m_style1.normal.textColor.g, 
				                                       m_style1.normal.textColor.b + 40) * Time.deltaTime;
			}
			else if(m_style1.fontSize <= 24)
			{
				m_style1.fontSize = 24;
				m_style1.normal.textColor = Color.white;
				s_bScoreBounce = false;
			}
		}
	}
	/// <summary>
	/// Called after the score changes. Setting both flags restarts the bounce in its growing phase,
	/// continuing from the current m_fontIncrease.
	/// </summary>
	public static void UpdateString()
	{
		m_scoreStr = "Score: " + gameManager.GetScore();
		m_hiScoreStr = "Hi-Score: " + gameManager.GetHiScore();
		s_bScoreBounce = true;
		s_bGoingUp = true;
	}
	public void RecieveMessage(string message)
	{
		m_messageStr = message;
		m_bDisplayMessage = true;
		// Restarting the timer also restores full opacity, because Update sets white while the
		// timer is positive.
		m_messageAlphaSolidTimer = m_messageMaxTime;
	}
	public void RecieveImportantMessage(string message)
	{
		m_importantMessage = message;
		m_bDisplayImportantMessage = true;
		m_messageImportantTimer = m_messageMaxTime;
	}
	void OnGUI () {
		
		//health
		
		GUI.BeginGroup(new Rect((Screen.width * 0.05f), (Screen.height * 0.05f), 216, 48));
		GUI.Box(new Rect(0, 0, 216, 48), m_healthBarTexture, m_style1);
		// The inner group is health*2 pixels wide and clips the 200-pixel fill. So 100 health
		// shows the whole bar and 40 health shows 80 pixels.
		GUI.BeginGroup(new Rect(8, 8, gameManager.GetHealth()*2, 32));
		GUI.Box(new Rect(0, 0, 200, 32), m_healthTexture, m_style1);
		GUI.EndGroup();
		GUI.EndGroup();

		
		GUI.Box (new Rect ((Screen.width * 0.75f), (Screen.height * 0.05f), 64, 32), m_hiScoreStr, m_style1);
		GUI.Box (new Rect ((Screen.width * 0.75f), (Screen.height * 0.1f), 64, 32), m_scoreStr, m_style1);
		if(m_bDisplayMessage)
			GUI.Box (new Rect ((Screen.width * 0.1f), (Screen.height * 0.9f), 96, 32), m_messageStr, m_messageStyle);
		if(m_bDisplayImportantMessage)
			GUI.Box (new Rect ((Screen.width * 0.35f), (Screen.height * 0.45f), 96, 32), m_importantMessage, m_importantMessageStyle);
	}
}
