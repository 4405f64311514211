using UnityEngine;

public class bulletScript : MonoBehaviour {

	protected float m_speed;
	protected float m_lifetime;
	protected int m_damage;
	// Use this for initialization
	void Start () 
	{
		m_lifetime = Time.time;
		m_speed = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position += transform.up * m_speed * Time.deltaTime;
		if(Time.time > m_lifetime)
			Destroy (gameObject);
	}
	public void SetDamage(int damage)
	{
		m_damage = damage;
	}
}
