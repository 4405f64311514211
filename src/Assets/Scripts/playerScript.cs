/*
 * Controls one player inside a level object. Each frame it compares its parent level with the
 * current level reported by the "levelHolder" manager. If they match, it shows the player and runs
 * movement, shooting and the powerup countdown; otherwise it hides the light, collider and
 * sprites. WASD moves an invisible controller, and the model and gun ease after it. Arrow keys
 * fire bullets along the most recently pressed held direction. Powerups change fire delay and
 * damage for ten seconds, and health is read through gameManager every frame to trigger game over.
 */
using UnityEngine;
using System.Collections;

public class playerScript : MonoBehaviour 
{

	private GameObject m_level;
	private GameObject m_levelHolder;

	private GameObject m_playerController;
	private GameObject m_playerModel;
	private GameObject m_bullet;
	private GameObject m_light;
	private GameObject m_powerup;
	private GameObject m_HUD;
	private GameObject m_gun;
	private GameObject m_rim;

	[SerializeField]
	private float m_speed;
	[SerializeField]
	private float m_nextFire;
	[SerializeField]
	private float m_fireDelay;
	[SerializeField]
	private float m_powerupTimer;

	private bool m_bShooting;
	private bool m_bPoweredUp;

	private bool m_bGunAction;
	private bool m_bGunGrowing;

	private ArrayList m_bulletOrientation;

	private Material m_spriteLightShader;

	private int m_damage;

	void Start () 
	{
		m_level = transform.parent.gameObject;
		m_levelHolder = GameObject.Find("levelHolder");

		m_playerController = transform.Find("playerController").gameObject;
		m_playerModel = transform.Find("playerModel").gameObject;

		m_bullet = (GameObject)Resources.Load("bullet");
		m_light = m_playerModel.transform.Find("Point light").gameObject;

		m_HUD = GameObject.Find("HUD");

		m_gun = m_playerModel.transform.Find("gun").gameObject;
		// Detaching the gun from the model lets SortOrientation lerp it toward the model, so the
		// gun trails behind it instead of moving rigidly with it.
		m_gun.transform.parent = transform;
		m_rim = m_playerModel.transform.Find("rim").gameObject;

		m_speed = 10.0f;
		m_fireDelay = 0.2f;
		m_nextFire = 0.0f;

		m_damage = 10;

		// Capacity 4, one slot per arrow key; entries are the directions currently held, in press
		// order.
		m_bulletOrientation = new ArrayList(4);

		m_spriteLightShader = new Material(Shader.Find("Sprites/Diffuse"));
		m_playerModel.renderer.material = m_spriteLightShader;
		m_gun.renderer.material = m_spriteLightShader;
		m_rim.renderer.material = m_spriteLightShader;
		// This changes the loaded prefab's renderer, so every bullet instantiated from it gets the
		// same lit sprite material.
		m_bullet.renderer.material = m_spriteLightShader;

		m_powerupTimer = 10.0f;

	}
	
	void Update () 
	{
		//Highlight player and allow input if player is in correct level

		if(m_level == m_levelHolder.GetComponent<levelManagerScript>().GetCurrentLevel())
		{
			SortOrientation();

			//Enable characteristics

			if(!m_light.light.enabled)
			{
				m_light.light.enabled = true;
			}

			if(!m_playerModel.GetComponent<CircleCollider2D>().enabled)
			{
				m_playerModel.GetComponent<CircleCollider2D>().enabled = true;
			}

			if(!m_playerModel.GetComponent<SpriteRenderer>().enabled)
			{
				m_playerModel.GetComponent<SpriteRenderer>().enabled = true;
				m_gun.GetComponent<SpriteRenderer>().enabled = true;
				m_rim.GetComponent<SpriteRenderer>().enabled = true;
			}

			//Gun / fire action

			Move();
			Shoot();

			if(m_bPoweredUp)
			{
				PowerupTimer();
			}
		}
		
		//If not in correct level (prepare level), disable characteristics
		
		else
		{
			if(m_light.light.enabled)
			{
				m_light.light.enabled = false;
			}

			if(m_playerModel.GetComponent<CircleCollider2D>().enabled)
			{
				m_playerModel.GetComponent<CircleCollider2D>().enabled = false;
			}

			if(m_playerModel.GetComponent<SpriteRenderer>().enabled)
			{
				m_playerModel.GetComponent<SpriteRenderer>().enabled = false;
				m_gun.GetComponent<SpriteRenderer>().enabled = false;
				m_rim.GetComponent<SpriteRenderer>().enabled = false;
			}
		}

		// This runs outside the level check, so a gun pulse already started still finishes while
		// the player is hidden.
		if(m_bGunAction)
		{
			GunAction();
		}

		//Dead :(

		if(gameManager.GetHealth() <= 0)
		{
			// Health is clamped to zero before the game-over flag is set.
			gameManager.SetHealth(0);
			gameManager.SetGameOver(true);
			Dead();
		}

	}

	private void SortOrientation()
	{
		m_rim.transform.Rotate(new Vector3(0, 0, 1440) * Time.deltaTime);
		m_gun.transform.position = Vector3.Lerp(m_gun.transform.position, m_playerModel.transform.position, m_speed * 1.5f * Time.deltaTime);

		m_playerModel.transform.rotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
	}

	private void Move()
	{

		if(Input.GetKey(KeyCode.W))
		{
			// Each bound is tested before the step, so the controller can pass a limit by one
			// frame's movement. These limits match the area where levelScript spawns enemies and
			// powerups.
			if(m_playerController.transform.position.y < 4.6f)
			{
				m_playerController.transform.position += (new Vector3(0, m_speed, 0) * Time.deltaTime);
			}
		}

		if(Input.GetKey(KeyCode.S))
		{
			if(m_playerController.transform.position.y > -4.6f)
			{
				m_playerController.transform.position -= (new Vector3(0, m_speed, 0) * Time.deltaTime);
			}
		}

		if(Input.GetKey(KeyCode.A))
		{
			if(m_playerController.transform.position.x > -4.2f)
			{
				m_playerController.transform.position -= (new Vector3(m_speed, 0, 0) * Time.deltaTime);
			}
		}

		if(Input.GetKey(KeyCode.D))
		{
			if(m_playerController.transform.position.x < 5)
			{
				m_playerController.transform.position += (new Vector3(m_speed, 0, 0) * Time.deltaTime);
			}
		}

		// The model closes a fixed fraction of its gap to the controller each frame; at speed 10
		// and 0.016 s frames that is 0.144 of the remaining distance.
		m_playerModel.transform.position = Vector3.Lerp(m_playerModel.transform.position, m_playerController.transform.position, m_speed * 0.9f * Time.deltaTime);


		//Camera follow if Game has started

		if(m_levelHolder.GetComponent<levelManagerScript>().GetReadiness())
		{
			// The target is the model's normalized position, so the camera drifts at most one unit
			// off-centre in the direction the player has moved.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(m_playerModel.transform.position.normalized.x, m_playerModel.transform.position.normalized.y, Camera.main.transform.position.z), m_speed * 0.45f * Time.deltaTime);
		}
	}

	private void Shoot()
	{
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			// Key-down adds a direction and key-up removes it. Holding Up then Right fires right,
			// and releasing Right goes back to firing up.
			m_bulletOrientation.Add(transform.up);
		}

		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			m_bulletOrientation.Add(-transform.up);
		}

		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			m_bulletOrientation.Add(-transform.right);
		}

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			m_bulletOrientation.Add(transform.right);
		}

		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			m_bulletOrientation.Remove(transform.up);
		}

		if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			m_bulletOrientation.Remove(-transform.up);
		}

		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			m_bulletOrientation.Remove(-transform.right);
		}

		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			m_bulletOrientation.Remove(transform.right);
		}

		//Shoot if the timer is done

		if(Time.time > m_nextFire)
		{
			//Don't shoot if you want to stop firing

			if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
			{
				// A held key only arms a shot once the delay has passed. If the list is empty (key
				// pressed before this level became current), the timer and gun pulse still reset
				// but no bullet spawns.
				m_bShooting = true;
			}

			//Instantiate bullet at gun position and last known direction pressed

			if(m_bShooting)
			{
				m_nextFire = Time.time + m_fireDelay;

				if(m_bulletOrientation.Count > 0)
				{
					// LookRotation points the bullet's up axis along the chosen direction.
					GameObject bullet = (GameObject) Instantiate(m_bullet, m_gun.transform.position, Quaternion.LookRotation(transform.forward, (Vector3)m_bulletOrientation[m_bulletOrientation.Count - 1]));
					bullet.GetComponent<playerBulletScript>().SetDamage(m_damage);
				}

				m_bShooting = false;
				m_bGunAction = true;
				m_bGunGrowing = true;
			}

		}
	}

	//Simple gun action

	private void GunAction()
	{
		// The gun grows at 4 units/s until its scale reaches 2, then shrinks at the same rate;
		// from 1 that is about 0.25 s each way. A new shot sets growing again even halfway through
		// the pulse.
		if(m_bGunGrowing)
		{
			if(m_gun.transform.localScale.x < 2.0f)
			{
				m_gun.transform.localScale += new Vector3(4, 4, 0) * Time.deltaTime;
			}

			else if(m_gun.transform.localScale.x >= 2.0f)
			{
				m_bGunGrowing = false;
			}
		}

		else if(m_gun.transform.localScale.x > 1.0f)
		{
			m_gun.transform.localScale -= new Vector3(4, 4, 0) * Time.deltaTime;
		}

		else if(m_gun.transform.localScale.x < 1.0f)
		{
			m_gun.transform.localScale = new Vector3(1, 1, 1);

			m_bGunAction = false;
		}
	}

	//Simple powerup degenerator math

	private void PowerupTimer()
	{
		// Counts down the ten seconds set by Powerup.
		m_powerupTimer -= 1 * Time.deltaTime;

		if(m_powerupTimer <= 0.0f)
		{
			m_powerupTimer = 0.0f;
			m_bPoweredUp = false;
			// m_powerup is not cleared here. The else branch in Powerup runs only once that object
			// has been destroyed, which Unity's bool test treats as false.
			Powerup();
		}
	}

	//Player death

	private void Dead()
	{
		m_HUD.GetComponent<UIScript>().RecieveImportantMessage("GAME OVER");

		gameManager.SetGameOver(true);

		Destroy(this.gameObject);
	}

	public void SetPowerup(GameObject powerup)
	{
		m_powerup = powerup;

		Powerup();
	}

	public void Powerup()
	{
		//Adjust damage / fire-rate values if a powerup is available

		if(m_powerup)
		{
			// Fire rates are negative, so delay shrinks. For example, -0.1 gives 0.1 s between
			// shots, twice the base rate.
			m_fireDelay = 0.2f + m_powerup.GetComponent<powerupScript>().GetFireRate();

			m_damage = 10 + m_powerup.GetComponent<powerupScript>().GetDamage();

			// Healing is passed negated, so TakeDamage adds health.
			gameManager.TakeDamage(-m_powerup.GetComponent<powerupScript>().GetHealing());

			m_bPoweredUp = true;

			// Picking up another powerup overwrites the previous bonuses rather than stacking
			// them, and restarts the ten seconds.
			m_powerupTimer = 10.0f;

			m_HUD.GetComponent<UIScript>().RecieveMessage("Health +" + m_powerup.GetComponent<powerupScript>().GetHealing().ToString() + 
			                                             ", Damage +" + m_powerup.GetComponent<powerupScript>().GetDamage().ToString() + 
			                                             ", Fire-rate " + m_powerup.GetComponent<powerupScript>().GetFireRate().ToString());
		}

		//Resume normal damage / fire rate
		//Tell player what happened

		else
		{
			m_fireDelay = 0.2f;

			m_damage = 10;

			m_HUD.GetComponent<UIScript>().RecieveMessage("Powerup depleted");
		}
	}
}
