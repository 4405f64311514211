/*
 * Moves the title toward a fixed rest position while no level is selected and the game is running,
 * and slides it out of view otherwise.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour 
{
	float m_speed;
	GameObject m_levelManager;
	GameObject m_sinAxis;
	Vector3 m_titlePos;
	Vector3 m_toTheSide;
	// Use this for initialization
	void Start () 
	{
		m_speed = 10.0f;
		m_levelManager = GameObject.Find ("levelHolder");
		m_sinAxis = transform.Find ("sinAxis").gameObject;
		m_titlePos = new Vector3(0.52f, 0.5f, -10.0f);
		m_toTheSide = new Vector3 (6, -7, -10);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_levelManager.GetComponent<levelManagerScript>().GetCurrentLevel() || gameManager.GetGameOver())
		{
			if(transform.position != m_toTheSide)
				transform.position = Vector3.Lerp (transform.position, m_toTheSide, m_speed * Time.deltaTime);
		}
		else
		{
			// Unity's Vector3 comparison is approximate, so the Lerp's shrinking steps eventually
			// count as arrived and the child sinAxis starts bobbing on a sine wave.
			if(transform.position != m_titlePos)
				transform.position = Vector3.Lerp (transform.position, m_titlePos, m_speed * Time.deltaTime);
			else
				m_sinAxis.transform.position = new Vector3 (m_sinAxis.transform.position.x, transform.position.y + Mathf.Sin(Time.time * 3.0f) * 0.01f, m_sinAxis.transform.position.z);
		}
	}
}
