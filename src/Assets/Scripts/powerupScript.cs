using UnityEngine;

public class powerupScript : MonoBehaviour
{
	private float m_fireRate;
	private int m_damage;
	private int m_health;

	private bool m_bIsDead;

	void Start() 
	{
		//Powerup has a chance to boost fire rate

		if(RandomGen(0.0f, 1.0f) <= 0.18f)
		{
			m_fireRate = RandomGen(-0.3f, -0.1f);
		}

		else
		{
			m_fireRate = RandomGen(-0.1f, -0.07f);
		}

		//Random powerup damage

		m_damage = RandomGen(1, 10);

		//Powerup may or may not heal player

		if(RandomGen(0.0f, 1.0f) <= 0.35f)
		{
			m_health = RandomGen(5, 20);
		}

		renderer.material = new Material(Shader.Find("Sprites/Diffuse"));
	}

	void Update()
	{
		//Clean up powerup after being picked up and relevant sound is finished

		if(m_bIsDead && !audio.isPlaying)
		{
			Destroy(gameObject);
		}
	}

	public float GetFireRate()
	{
		return m_fireRate;
	}

	public int GetDamage()
	{
		return m_damage;
	}

	public int GetHealing()
	{
		return m_health;
	}

	//Integer random generator

	private int RandomGen(int min, int max)
	{
		return Random.Range(min, max);
	}

	//Float random generator

	private float RandomGen(float min, float max)
	{
		return Random.Range(min, max);
	}

	//Pickup the powerup

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "player")
		{
			col.gameObject.transform.parent.GetComponent<playerScript>().SetPowerup(gameObject);

			audio.Play();

			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
			Destroy(transform.Find("Point light").gameObject);

			m_bIsDead = true;
		}
	}
}
