using UnityEngine;

public class playerBulletScript : bulletScript 
{
	void Start () 
	{
		m_lifetime = Time.time + 0.5f;
		m_speed = 15.0f;
	}

	//Get dem enemies ready when they get attacked

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "enemy")
		{
			col.gameObject.GetComponent<enemyScript>().TakeDamage(m_damage);
			col.gameObject.audio.Play();
		}
	}
}
