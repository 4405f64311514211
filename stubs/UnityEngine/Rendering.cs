// Stand-in for the Unity engine: what is seen. Nothing is drawn; the parts keep what the scripts set.

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			name = shader.name;
		}
	}

	public class Texture : Object
	{
	}

	// Host side: a blank placeholder, known by its name.
	public class Texture2D : Texture
	{
	}

	public class Camera : Behaviour
	{
		const float c_orthographicSize = 5;

		public static Camera main
		{
			get { return Host.scene.ConvertAll(g => g.GetComponent<Camera>()).Find(c => c && c.tag == "MainCamera"); }
		}

		// Orthographic: the screen's height spans twice its size of 5 units.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			float unitsPerPixel = 2 * c_orthographicSize / Screen.height;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
			                   centre.y + (position.y - Screen.height / 2f) * unitsPerPixel,
			                   centre.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	// Host side: a blank placeholder that lasts length seconds.
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float m_end;

		public bool isPlaying
		{
			get { return Time.time < m_end; }
		}

		public void Play()
		{
			m_end = Time.time + (clip ? clip.length : 0);
		}
	}
}
