// Stand-in for UnityEngine (Unity 4): the built-in components and assets the scripts touch. Plain:
// nothing is drawn or heard; what the scripts read back (colours, flags, timers, states) behaves as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material()
		{
		}

		public Material(Material source)
		{
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		// A property the blank art never set reads as white.
		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material[] materials = new Material[] { new Material() };

		/// <summary>
		/// Hands back the shared first Material itself, so a colour set through it reaches every
		/// holder of that object; Unity's renderer.material gives this renderer its own copy on
		/// first access.
		/// </summary>
		public Material material
		{
			get { return materials[0]; }
			set { materials[0] = value; }
		}

		internal override Component CloneFor(GameObject target)
		{
			Renderer copy = (Renderer)base.CloneFor(target);
			copy.materials = new Material[materials.Length];
			for (int i = 0; i < materials.Length; i++)
			{
				copy.materials[i] = new Material(materials[i]);
			}
			return copy;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		public void CombineMeshes(CombineInstance[] combine)
		{
			List<Vector3> all = new List<Vector3>();
			foreach (CombineInstance part in combine)
			{
				foreach (Vector3 v in part.mesh.vertices)
				{
					all.Add(part.transform.MultiplyPoint(v));
				}
			}
			vertices = all.ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		public Mesh sharedMesh
		{
			get { return mesh; }
			set { mesh = value; }
		}
	}

	// Every collider is a box at its object's world position and rotation, sized by its lossy scale.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public float drag;

		public float mass = 1f;

		public bool useGravity = true;

		public void AddForce(Vector3 force)
		{
			velocity += force / mass * World.fixedDelta;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float pitch = 1f;

		public bool playOnAwake = true;

		float playingUntil = -1f;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			playingUntil = Time.time + (clip == null ? 0f : clip.length);
		}
	}

	public enum QueueMode
	{
		CompleteOthers,
		PlayNow
	}

	public class AnimationState
	{
		public string name;

		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		string playing;

		AnimationState State(string name)
		{
			AnimationState s;
			if (!states.TryGetValue(name, out s))
			{
				s = new AnimationState();
				s.name = name;
				states[name] = s;
			}
			return s;
		}

		/// <summary>
		/// Always returns true, and an unknown name gets a new state; Unity's Animation.Play
		/// returns false when no clip of that name exists.
		/// </summary>
		public bool Play(string animation)
		{
			State(animation);
			playing = animation;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		/// <summary>
		/// The queued clip starts only with PlayNow or when nothing is playing. No clip ever ends
		/// here, so a CompleteOthers entry behind a playing clip never starts, unlike Unity, which
		/// starts it when the others finish.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || playing == null)
			{
				playing = animation;
			}
			return State(animation);
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(states.Values).GetEnumerator();
		}

		internal override Component CloneFor(GameObject target)
		{
			Animation copy = (Animation)base.CloneFor(target);
			copy.states = new Dictionary<string, AnimationState>();
			copy.playing = null;
			return copy;
		}
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
		}

		public Color startColor = Color.white;

		public float duration = 1f;

		float playStart = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < playStart + duration; } }

		public void Play()
		{
			playStart = Time.time;
		}

		public void Stop()
		{
			playStart = float.NegativeInfinity;
		}

		// One particle at the emitter while playing.
		public int GetParticles(Particle[] particles)
		{
			if (!isPlaying || particles.Length == 0)
			{
				return 0;
			}
			Particle p = new Particle();
			p.position = transform.position;
			particles[0] = p;
			return 1;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;

		public Vector2 pixelOffset;
	}
}
