// Stand-in for the game engine's render, effect, sound, physics and asset types: they hold their
// values only; nothing is drawn, played or simulated. AudioSource prints what it plays.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class ScriptableObject : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[] { new Material { name = "Default-Material" } };
		[NonSerialized] bool ownsMaterial;

		public Material sharedMaterial
		{
			get { return sharedMaterials[0]; }
			set { sharedMaterials[0] = value; }
		}

		/// <summary>
		/// The first read gives this renderer its own copy of the shared material, as the engine
		/// does.
		/// </summary>
		public Material material
		{
			get
			{
				if (!ownsMaterial)
				{
					sharedMaterials = (Material[])sharedMaterials.Clone();
					sharedMaterials[0] = new Material(sharedMaterials[0]);
					ownsMaterial = true;
				}
				return sharedMaterials[0];
			}
			set
			{
				sharedMaterials[0] = value;
				ownsMaterial = true;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve
		{
			public float constant;

			public static implicit operator MinMaxCurve(float constant)
			{
				return new MinMaxCurve { constant = constant };
			}
		}

		public struct EmissionModule
		{
			internal ParticleSystem system;

			public MinMaxCurve rateOverTime
			{
				get { return system.rateOverTime; }
				set { system.rateOverTime = value; }
			}
		}

		public float duration = 1f;
		public MinMaxCurve rateOverTime = 10f;
		[NonSerialized] float playStart = -1f;

		public EmissionModule emission
		{
			get { return new EmissionModule { system = this }; }
		}

		/// <summary>
		/// Playing from Play until its duration has passed.
		/// </summary>
		public bool isPlaying
		{
			get { return playStart >= 0f && Time.time < playStart + duration; }
		}

		public void Play()
		{
			playStart = Time.time;
		}

		public void Clear()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.print("sound: " + (clip == null ? "none" : clip.name));
		}
	}

	/// <summary>
	/// No physics runs: the host delivers OnTriggerEnter and OnTriggerExit with the other's collider.
	/// </summary>
	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.guiLabels.Add(text);
		}
	}
}
