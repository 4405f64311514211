/*
 * Drives one enemy. It drifts toward a "goto" marker that a coroutine moves to random points in
 * the play area, shoots at the player on a fixed delay, and fades out and scores once its health
 * is gone. Health and damage come from the level that is current when Start runs. It only moves
 * and lights up while its own level, set through SetLevel, is the current one.
 */
using UnityEngine;
using System.Collections;

public class enemyScript : MonoBehaviour 
{
	[SerializeField] GameObject m_player;
	[SerializeField] GameObject m_goto;
	[SerializeField] GameObject m_light;
	[SerializeField] GameObject m_level;
	[SerializeField] GameObject m_levelHolder;
	[SerializeField]GameObject m_bullet;
	[SerializeField]GameObject m_gun;
	[SerializeField]GameObject m_audioFx;
	float m_speed;
	float m_fireDelay;
	float m_nextFire;
	[SerializeField]int m_health;
	[SerializeField]int m_damage;
	[SerializeField]int m_difficulty;
	Material m_lightSprite;
	bool m_bIsDead;
	// Use this for initialization
	void Start () 
	{
		m_goto = transform.Find("goto").gameObject;
		m_light = transform.Find ("Point light").gameObject;
		m_levelHolder = GameObject.Find ("levelHolder");
		m_bullet = (GameObject)Resources.Load("enemyBullet");
		m_gun = transform.Find ("gun").gameObject;
		m_audioFx = GameObject.Find ("audioFX");
		// Reparenting gun and goto away from this transform stops the body's movement from
		// carrying them. The goto stays a fixed target and the gun can trail behind.
		m_gun.transform.parent = transform.parent;
		m_goto.transform.parent = transform.parent;
		m_lightSprite = new Material (Shader.Find ("Sprites/Diffuse"));
		renderer.material = m_lightSprite;
		m_gun.renderer.material = m_lightSprite;
		m_speed = 2.0f;
		m_fireDelay = 0.5f;
		m_nextFire = Time.time + m_nextFire;
		// A level must be selected when Start runs, since difficulty and damage are read from it.
		m_difficulty = m_levelHolder.GetComponent<levelManagerScript>().GetCurrentLevel().GetComponent<levelScript>().GetDifficulty();
		m_damage = m_levelHolder.GetComponent<levelManagerScript>().GetCurrentLevel().GetComponent<levelScript>().GetDamage();
		// For example, damage 3 gives 30 health.
		m_health = m_damage * 10;
		StartCoroutine (PathFind ());
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.rotation = new Quaternion (0, 0, 0, 0);
		if(!m_bIsDead)
		{
			if(m_level == m_levelHolder.GetComponent<levelManagerScript>().GetCurrentLevel())
			{
				if(!m_light.light.enabled)
					m_light.light.enabled = true;
				if(transform.position != m_goto.transform.position)	
					transform.position = Vector3.Lerp (transform.position, m_goto.transform.position, m_speed*Time.deltaTime);
			}
			else if (m_light.light.enabled)
				m_light.light.enabled = false;
			
			// Shooting starts once SetPlayer supplies a player, whether or not this enemy's level
			// is current.
			if(m_player)
			{
				Shoot ();
			}
			m_gun.transform.position = Vector3.Lerp (m_gun.transform.position, transform.position, m_speed*5.0f*Time.deltaTime);
			// At zero health the gun is destroyed and later frames run Dead instead.
			if(m_health <= 0)
			{
				m_bIsDead = true;
				Destroy (m_gun.gameObject);
			}
		}
		else 
			Dead ();
	}
	void Shoot()
	{
		if(Time.time > m_nextFire)
		{
			m_nextFire = Time.time + m_fireDelay;
			Vector3 playerPos = m_player.transform.position - transform.position;
			playerPos = playerPos.normalized;
			// LookRotation with the player direction as the up vector points the bullet's up axis
			// at the player, which is the axis bulletScript moves it along.
			GameObject bullet = (GameObject)Instantiate(m_bullet, m_gun.transform.position, Quaternion.LookRotation(transform.forward, playerPos));
			bullet.GetComponent<enemyBulletScript>().SetDamage(m_damage); 
		}
	}
	float RandomGen(float min, float max)
	{
		return Random.Range(min, max);
	}
	
	/// <summary>
	/// Picks an x offset between -5 and 5 that keeps the marker within x -4.2 to 5, and a y offset
	/// keeping it within -4.6 to 4.6. It retries each until it fits, then waits 1 to 4 seconds and
	/// repeats for the enemy's lifetime.
	/// </summary>
	IEnumerator PathFind()
	{
		while(true)
		{
			float xRand;
			do
			{
				xRand = RandomGen (-5, 5);
			}while(m_goto.transform.position.x+xRand < -4.2f || m_goto.transform.position.x+xRand > 5);
			float yRand;
			do
			{
				yRand = RandomGen (-5, 5);
			}while(m_goto.transform.position.y+yRand < -4.6f || m_goto.transform.position.y+yRand > 4.6f);
			m_goto.transform.position += new Vector3(xRand, yRand, 0); 
			yield return new WaitForSeconds (RandomGen (1, 4));
		}
	}
	void Dead()
	{
		// Alpha drops 0.1 per frame, so the fade takes about ten frames; the tint is also reset to
		// white.
		GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, GetComponent<SpriteRenderer>().color.a - 0.1f); 
		if(GetComponent<SpriteRenderer>().color.a <= 0)
		{
			m_levelHolder.GetComponent<levelManagerScript>().GetCurrentLevel().GetComponent<levelScript>().AddDead();
			// Comparing the hi-score flag before and after adding points shows whether this kill
			// beat the hi-score, which picks the hi-score sound over the normal one.
			bool b_hiscore = gameManager.GetIfHighScoreWasBeaten();
			gameManager.IncreaseScore(m_difficulty);
			if(b_hiscore == gameManager.GetIfHighScoreWasBeaten())
				m_audioFx.GetComponent<audioFXScript>().PlayScore();
			else
				m_audioFx.GetComponent<audioFXScript>().PlayHiScore();
			Destroy (gameObject);
		}
	}
	public void SetLevel(GameObject level)
	{
		m_level = level;
	}
	public void SetPlayer(GameObject player)
	{
		m_player = player;
	}
	public void TakeDamage(int damage)
	{
		m_health -= damage;
	}
	public GameObject GetGun()
	{
		return m_gun;
	}


}
