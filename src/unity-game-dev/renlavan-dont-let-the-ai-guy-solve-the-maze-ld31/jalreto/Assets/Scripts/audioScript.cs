/*
 * Keeps background music running: it restarts the AudioSource whenever it stops, choosing the
 * gameplay track while a level is selected and the intro track otherwise.
 */
using UnityEngine;

public class audioScript : MonoBehaviour
{
	GameObject m_levelManager;
	AudioClip m_introMusic;
	AudioClip m_gameplayMusic;
	// Use this for initialization
	void Start () 
	{
		m_introMusic = (AudioClip)Resources.Load ("LD31_introMusic");
		m_gameplayMusic = (AudioClip)Resources.Load ("LD31_music");
		m_levelManager = GameObject.Find ("levelHolder");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!audio.isPlaying)
			audio.Play ();
		if(m_levelManager.GetComponent<levelManagerScript>().GetCurrentLevel ())
			audio.clip = m_gameplayMusic;
		else
			audio.clip = m_introMusic;
	}
}
