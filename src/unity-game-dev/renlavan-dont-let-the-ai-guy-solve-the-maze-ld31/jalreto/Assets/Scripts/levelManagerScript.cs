/*
 * Builds ten level objects from the "level" prefab in a column below this object and manages which
 * one is selected. The player picks a level by clicking it or pressing its number key.
 * LevelTransition then slides the chosen level to currentLevelHolder and grows it to full size,
 * while the others shrink back to their slots. The latest completed index is saved in PlayerPrefs
 * and limits which levels are shown and selectable. Other scripts read GetCurrentLevel to tell
 * whether play is underway.
 */
using UnityEngine;

public class levelManagerScript : MonoBehaviour 
{
	[SerializeField]
	GameObject m_currentLevel;
	GameObject[] m_levels;
	[SerializeField]
	GameObject m_currentLevelHolder;
	/// <summary>
	/// Home position of each level, index-aligned with m_levels; unselected levels lerp back here.
	/// </summary>
	Vector3[] m_levelsInitialTransform;
	float m_moveSpeed;
	float m_scaleSpeed;
	float m_gameOverTimer;
	bool m_bReady;
	Material m_spriteLightShader;
	[SerializeField]
	int m_latestLevelCompleted;
	[SerializeField]
	GameObject m_HUD;
	[SerializeField]
	GameObject m_levelIndicator;
	// Use this for initialization
	void Start () 
	{
		m_latestLevelCompleted = PlayerPrefs.GetInt ("latestLevel");
		m_currentLevelHolder = GameObject.Find ("currentLevelHolder");
		m_levelIndicator = transform.Find("currentLevel").gameObject;
		m_HUD = GameObject.Find ("HUD");
		m_levels = new GameObject[10];
		m_levelsInitialTransform = new Vector3[m_levels.Length];
		m_moveSpeed = 10.0f;
		// Scale changes by 1/0.6 per second, so growing from 0 to 1 takes about 0.6 seconds.
		m_scaleSpeed = 1 / 0.6f;
		m_spriteLightShader = new Material (Shader.Find ("Sprites/Diffuse"));
		m_gameOverTimer = 1;
		for(int i=0; i<m_levels.Length; i++)
		{
			// The loaded prefab's position is set before Instantiate, so each clone appears at its
			// slot, 0.4 units further down per index; for example level3 sits 1.2 below.
			m_levels[i] = (GameObject)Resources.Load ("level");
			m_levels[i].transform.position = transform.position + new Vector3(0, -i * 0.4f, 0);
			m_levelsInitialTransform[i] = m_levels[i].transform.position;
			m_levels[i] = (GameObject)Instantiate(m_levels[i], m_levels[i].transform.position, Quaternion.identity);
			m_levels[i].transform.parent = this.transform;
			m_levels[i].name = "level" + i;
			m_levels[i].renderer.material = m_spriteLightShader;
			// Difficulty and index are 1-based, while the array and the object names are 0-based.
			m_levels[i].GetComponent<levelScript>().SetDifficulty(i+1);
			m_levels[i].GetComponent<levelScript>().SetLevelIndex(i+1);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameManager.GetGameOver() == false)
		{
			LevelSelectButtons ();
			LevelSelectKeys ();
			// Re-enables sprite and collider for levels 0 through m_latestLevelCompleted
			// inclusive; with 0 saved, only the first level is covered.
			for(int i=0; i<=m_latestLevelCompleted; i++)
			{
				if(m_levels[i].GetComponent<SpriteRenderer>().enabled == false)
					m_levels[i].GetComponent<SpriteRenderer>().enabled = true;
				if(m_levels[i].GetComponent<BoxCollider2D>().enabled == false)
					m_levels[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		else
		{
			// On game over the selection is cleared so the level returns to its slot. After a
			// one-second delay a prompt appears, and any key resets the game state and reloads
			// GameScene.
			m_currentLevel = null;
			if(m_gameOverTimer > 0)
				m_gameOverTimer -= 1.0f * Time.deltaTime;
			else if(m_gameOverTimer <= 0)
			{
				m_HUD.GetComponent<UIScript>().RecieveMessage("Press any key to continue...");
				if(Input.anyKey)
				{
					gameManager.Reset();
					Application.LoadLevel("GameScene");
				}
			}
		}
		LevelTransition ();
	}
	/// <summary>
	/// The zero-direction ray tests only the point under the cursor. Unlike the number keys,
	/// clicking the selected level again keeps it selected.
	/// </summary>
	void LevelSelectButtons()
	{
		// If the left button is clicked
		if(Input.GetMouseButtonDown(0))
		{
			// Casting the ray and collecting the info
			RaycastHit2D ray = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// if the ray hit something
			if(ray.collider && ray.collider.tag == "level")
			{
				// changing the level to the one that was clicked
				m_currentLevel = ray.collider.gameObject;
			}
		}
	}
	/// <summary>
	/// Keys 1 to 9 select levels 0 to 8 and key 0 selects level 9, each only once the previous
	/// index is completed. Pressing the selected level's key deselects it. Only one key is handled
	/// per frame, the first in this order.
	/// </summary>
	void LevelSelectKeys()
	{
		if(Input.GetKeyDown (KeyCode.Alpha1))
		{
			if(m_currentLevel == m_levels[0])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[0];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha2) && m_latestLevelCompleted >= 1)
		{
			if(m_currentLevel == m_levels[1])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[1];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha3) && m_latestLevelCompleted >= 2)
		{
			if(m_currentLevel == m_levels[2])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[2];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha4) && m_latestLevelCompleted >= 3)
		{
			if(m_currentLevel == m_levels[3])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[3];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha5) && m_latestLevelCompleted >= 4)
		{
			if(m_currentLevel == m_levels[4])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[4];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha6) && m_latestLevelCompleted >= 5)
		{
			if(m_currentLevel == m_levels[5])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[5];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha7) && m_latestLevelCompleted >= 6)
		{
			if(m_currentLevel == m_levels[6])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[6];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha8) && m_latestLevelCompleted >= 7)
		{
			if(m_currentLevel == m_levels[7])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[7];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha9) && m_latestLevelCompleted >= 8)
		{
			if(m_currentLevel == m_levels[8])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[8];
		}
		else if(Input.GetKeyDown (KeyCode.Alpha0) && m_latestLevelCompleted >= 9)
		{
			if(m_currentLevel == m_levels[9])
				m_currentLevel = null;
			else
				m_currentLevel = m_levels[9];
		}
	}
	void LevelTransition()
	{
		// if we hit play
		if(m_currentLevel)
		{
			if(m_currentLevel.transform.position != m_currentLevelHolder.transform.position)
			{
				m_currentLevel.transform.position = Vector3.Lerp(m_currentLevel.transform.position, m_currentLevelHolder.transform.position, m_moveSpeed * Time.deltaTime);
			}
			// Grows until x scale reaches 1, then snaps to exactly 1 so the last step's overshoot
			// doesn't stay, and marks the transition ready.
			if(m_currentLevel.transform.localScale.x < 1.0f)
			{
				// growing to full size
				m_currentLevel.transform.localScale += new Vector3(m_scaleSpeed, m_scaleSpeed, 0) * Time.deltaTime;
			}
			else
			{
				m_currentLevel.transform.localScale = new Vector3(1, 1, 1);
				m_bReady = true;

			}
		}
		// also resetting other levels to outside of the background
		for(int i=0; i<m_levels.Length; i++)
		{
			// This loop runs after the ready flag is set, so any other level still away from its
			// slot clears it this frame. Ready therefore means the selected level is full size and
			// every other level is home.
			if(m_levels[i] != m_currentLevel)
			{
				
				if(m_levels[i].transform.position != m_levelsInitialTransform[i])
				{
					m_bReady = false;
					m_levels[i].transform.position = 
						Vector3.Lerp(m_levels[i].transform.position, m_levelsInitialTransform[i], m_moveSpeed * Time.deltaTime);
				}
				// Others shrink to 0.03 rather than zero, with the last step clamped to that
				// floor.
				if(m_levels[i].transform.localScale.x > 0.03f)
				{
					m_levels[i].transform.localScale -= new Vector3(m_scaleSpeed, m_scaleSpeed, 0) * Time.deltaTime;
					if(m_levels[i].transform.localScale.x < 0.03f)
						m_levels[i].transform.localScale = new Vector3(0.03f, 0.03f, 1);
				}
			}
			else
			{
				// The indicator marks the selected level's slot in the list.
				m_levelIndicator.transform.position = m_levelsInitialTransform[i];
			}
		}
		
	}
	public GameObject GetCurrentLevel()
	{
		return m_currentLevel;
	}
	public bool GetReadiness()
	{
		return m_bReady;
	}
	/// <summary>
	/// Only raises progress and ignores indexes past the last level. With 3 saved,
	/// SetLatestLevel(2) does nothing and SetLatestLevel(4) saves 4.
	/// </summary>
	public void SetLatestLevel(int i)
	{
		if(i > m_latestLevelCompleted && i < m_levels.Length) 
		{
			m_latestLevelCompleted = i;
			PlayerPrefs.SetInt ("latestLevel", m_latestLevelCompleted);
		}
	}
	float RandomGen(float min, float max)
	{
		return Random.Range (min, max);
	}
}
