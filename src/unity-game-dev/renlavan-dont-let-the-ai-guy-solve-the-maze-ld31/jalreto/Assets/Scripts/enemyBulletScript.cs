/*
 * Enemy bullet that moves 6 units per second for 0.8 seconds; touching the player deals its damage
 * and destroys it.
 */
using UnityEngine;

public class enemyBulletScript : bulletScript {
	// Use this for initialization
	void Start () 
	{
		m_lifetime = Time.time + 0.8f;
		m_speed = 6.0f;
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "player")
		{
			gameManager.TakeDamage(m_damage);
			col.gameObject.audio.Play ();
			Destroy(gameObject);
		}
	}

}
