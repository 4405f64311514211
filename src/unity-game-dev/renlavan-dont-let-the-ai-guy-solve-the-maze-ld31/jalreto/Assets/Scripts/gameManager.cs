/*
 * Holds the run's shared state in static fields: health, score, the saved hi-score and the
 * game-over flag. The hi-score loads from PlayerPrefs on first use. IncreaseScore saves a new
 * hi-score as soon as the score passes it, then refreshes the HUD. Reset restores health and score
 * but keeps the hi-score.
 */
using UnityEngine;

public static class gameManager 
{
	[SerializeField]
	static int s_score;
	static int s_hiScore;
	static int s_health;
	static bool s_bGameOver;
	static bool s_bHiScoreBeaten;
	static gameManager()
	{
		s_health = 100;
		s_score = 0;
		s_hiScore = PlayerPrefs.GetInt ("hiscore");
	}
	public static void SetHealth(int health)
	{
		s_health = health;
	}
	public static void TakeDamage(int damage)
	{
		s_health -= damage;
	}
	public static void IncreaseScore(int points)
	{
		s_score += points;
		if(s_score > s_hiScore)
		{
			s_bHiScoreBeaten = true;
			s_hiScore = s_score;
			PlayerPrefs.SetInt("hiscore", s_hiScore);
		}
		UIScript.UpdateString();
	}
	public static void SetGameOver(bool bGameIsOver)
	{
		s_bGameOver = bGameIsOver;
	}
	public static int GetHealth()
	{
		return s_health;
	}
	public static int GetScore()
	{
		return s_score;
	}
	public static int GetHiScore()
	{
		return s_hiScore;
	}
	public static bool GetGameOver()
	{
		return s_bGameOver;
	}
	public static bool GetIfHighScoreWasBeaten()
	{
		return s_bHiScoreBeaten;
	}
	public static void Reset()
	{
		s_health = 100;
		s_score = 0;
		s_bGameOver = false;
	}

}
