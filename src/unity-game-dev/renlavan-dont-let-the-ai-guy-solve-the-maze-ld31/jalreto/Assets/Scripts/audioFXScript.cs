/*
 * Loads three effect clips from Resources in Start and plays one on request through this object's
 * AudioSource. Each call swaps the clip, cutting off whatever was playing.
 */
using UnityEngine;

public class audioFXScript : MonoBehaviour 
{
	AudioClip m_waveOver;
	AudioClip m_score;
	AudioClip m_hiscore;
	// Use this for initialization
	void Start () 
	{
		m_waveOver = (AudioClip)Resources.Load ("LD31_waveOver");
		m_score = (AudioClip)Resources.Load("LD31_score");
		m_hiscore = (AudioClip)Resources.Load ("LD31_hiscore");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void PlayScore()
	{
		audio.clip = m_score;
		audio.Play();
	}
	public void PlayHiScore()
	{
		audio.clip = m_hiscore;
		audio.Play ();
	}
	public void PlayWaveOver()
	{
		audio.clip = m_waveOver;
		audio.Play ();
	}
}
