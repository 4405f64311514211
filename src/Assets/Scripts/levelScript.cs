using UnityEngine;

public class levelScript : MonoBehaviour {

	[SerializeField]
	private int m_difficulty;

	[SerializeField]
	private int m_maxSpawnAmount;
	[SerializeField]
	private int m_currentSpawnAmount;

	[SerializeField]
	private int m_deadCount;

	[SerializeField]
	private int m_damageAmount;

	[SerializeField]
	private int m_levelIndex;

	private float m_spawnRate;
	private float m_nextSpawn;

	private bool m_bReady;
	private bool m_bMessageIsDisplayed;

	private GameObject m_levelManager;

	private GameObject m_enemy;
	private GameObject m_powerup;

	private GameObject m_HUD;
	private GameObject m_audioFX;

	private GameObject[] m_enemies;

	void Start () 
	{
		m_levelManager = GameObject.Find("levelHolder");
		m_nextSpawn = Time.time + m_spawnRate;
		m_enemy = (GameObject)Resources.Load("enemy");
		m_powerup = (GameObject)Resources.Load("powerup");
		m_HUD = GameObject.Find("HUD");
		m_audioFX = GameObject.Find("audioFX");
		m_currentSpawnAmount = 0;
	}
	
	void Update () 
	{	
		//Spawn enemy / powerup if game has started and in correct level

		if(m_bReady && gameObject == m_levelManager.GetComponent<levelManagerScript>().GetCurrentLevel())
		{
			//Spawn if gamemanger is ready

			if(m_levelManager.GetComponent<levelManagerScript>().GetReadiness())
			{
				//Keep spawning if spawn timer is done and still need more enemies

				if(Time.time > m_nextSpawn && m_currentSpawnAmount < m_maxSpawnAmount)
				{
					m_nextSpawn = Time.time + m_spawnRate;

					// Spawn area matches the player's movement bounds in playerScript.
					m_enemies[m_currentSpawnAmount] = (GameObject)Instantiate(m_enemy, new Vector3(RandomGen(-4.2f, 5.0f), RandomGen(-4.6f, 4.6f), -0.25f), Quaternion.identity);
					m_enemies[m_currentSpawnAmount].GetComponent<enemyScript>().SetLevel(gameObject);
					m_enemies[m_currentSpawnAmount].GetComponent<enemyScript>().SetPlayer(gameObject.transform.Find("player").gameObject.transform.Find("playerModel").gameObject);

					m_currentSpawnAmount ++;

					//Spawn powerup

					if(RandomGen(0.0f, 1.0f) <= 0.4f)
					{
						GameObject powerup = (GameObject)Instantiate(m_powerup, new Vector3(RandomGen(-4.2f, 5.0f), RandomGen(-4.6f, 4.6f), -0.25f), Quaternion.identity);
						powerup.transform.parent = transform;
					}
				}

				//Level over when all enemies are dead and display message once

				else if(m_deadCount >= m_maxSpawnAmount && !m_bMessageIsDisplayed)
				{

					m_HUD.GetComponent<UIScript>().RecieveImportantMessage("Wave over");
					m_audioFX.GetComponent<audioFXScript>().PlayWaveOver();

					m_bMessageIsDisplayed = true;

					m_levelManager.GetComponent<levelManagerScript>().SetLatestLevel(m_levelIndex);
				}
			}
		}

		//Reset current level

		else
		{
			// Runs every frame while this level isn't current or ready, keeping the counters
			// reset.
			m_currentSpawnAmount = 0;
			m_deadCount = 0;
			m_bMessageIsDisplayed = false;

			//Find and kill all enemies in the level

			if(m_enemies != null)
			{
				for(int i = 0;i < m_enemies.Length;++i)
				{
					// False for empty slots and for enemies already destroyed.
					if(m_enemies[i])
					{
						Destroy(m_enemies[i].GetComponent<enemyScript>().GetGun().gameObject);
						Destroy(m_enemies[i].gameObject);
					}
				}
			}

			//Find and kill all powerups in the level

			while(transform.Find("powerup(Clone)"))
			{
				// Destroy waits until frame end, so Find would keep returning the same child and
				// the loop would never exit.
				DestroyImmediate(transform.Find("powerup(Clone)").gameObject);
			}
		}
	}

	//Set difficulty, spawn amount, damage amount and mark as ready

	public void SetDifficulty(int difficulty)
	{
		m_difficulty = difficulty;

		// Always 4 seconds for a non-zero difficulty, e.g. 2 + 3 / 1.5.
		m_spawnRate = 2.0f + m_difficulty / (m_difficulty * 0.5f);

		// Equals the difficulty, e.g. 2 * (3 - 1.5) = 3.
		m_damageAmount = (int)(2 * (m_difficulty - (m_difficulty * 0.5f)));

		m_maxSpawnAmount = m_difficulty * 2;

		// Update's index stays below m_maxSpawnAmount, the array length; m_bReady is set only
		// after the array exists.
		m_enemies = new GameObject[m_maxSpawnAmount];

		m_bReady = true;
	}

	public int GetDifficulty()
	{
		return m_difficulty;
	}

	public int GetDamage()
	{
		return m_damageAmount;
	}

	public void AddDead()
	{
		m_deadCount ++;
	}

	//Set index so we know which level we're in

	public void SetLevelIndex(int i)
	{
		m_levelIndex = i;
	}

	//Simple random gnerator

	private float RandomGen(float min, float max)
	{
		return Random.Range(min, max);
	}
}
