// A stand-in for the Unity engine: the components that the scripts use.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A sphere trigger: its radius is scaled by the largest component of its object's localScale.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;

		internal float reach
		{
			get
			{
				Vector3 scale = transform.localScale;
				return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	public class Rigidbody : Component
	{
	}

	/// <summary>
	/// Art is a blank placeholder: a renderer with nothing to draw.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A disabled source plays nothing, as in the engine.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled)
				PlayClipAtPoint(clip, transform.position);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
