// Stands in for the engine: the built-in components that the scripts use.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class AudioSource : Component
	{
		public bool mute;

		/// <summary>
		/// Only these four calls change it here; in Unity it also turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = true;
		}
	}
}
