// Stand-in for the Unity engine: renderers, materials, lines, animations, particles, cameras and
// terrain. Nothing is drawn; each holds what the scripts set and gives it back.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetColor(string property, Color color) { colors[property] = color; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : Vector2.zero; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
		/// <summary>
		/// Unity's getter gives this renderer its own material copy, so changes stay with this
		/// object; here the entry in materials is returned as is, and an Instantiate copy shares
		/// that array with its original.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class LineRenderer : Renderer
	{
		readonly List<Vector3> positions = new List<Vector3>();
		public float startWidth, endWidth;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count)
		{
			while (positions.Count < count) positions.Add(Vector3.zero);
			positions.RemoveRange(count, positions.Count - count);
		}
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public int vertexCount { get { return positions.Count; } }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class AnimationClip : Object
	{
		public float length { get; private set; }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		internal AnimationClip clip;
	}

	/// <summary>A clip plays once, for its length divided by its speed, in game time.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationState playing;
		float end;
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null) this.clip = clip;
		}

		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public bool isPlaying { get { return playing != null && Time.time < end; } }

		public bool Play() { return clip != null && Play(states.Find(s => s.clip == clip).name); }

		public bool Play(string animation)
		{
			playing = states.Find(s => s.name == animation);
			if (playing != null) end = Time.time + playing.clip.length / playing.speed;
			return playing != null;
		}

		public void Stop() { playing = null; }

		internal override Component CopyFor(GameObject owner)
		{
			Animation copy = (Animation)base.CopyFor(owner);
			copy.states = states.ConvertAll(s => new AnimationState { name = s.name, speed = s.speed, clip = s.clip });
			copy.playing = null;
			return copy;
		}
	}

	public struct Particle
	{
		public Vector3 position;
		public Color color;
	}

	public class ParticleEmitter : Component
	{
		Particle[] current = new Particle[0];
		public float minSize, maxSize;
		/// <summary>A copy each way, as in Unity.</summary>
		public Particle[] particles
		{
			get { return (Particle[])current.Clone(); }
			set { current = (Particle[])value.Clone(); }
		}
	}

	public enum CameraClearFlags { Skybox, Depth }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags;
	}

	public class GUITexture : Behaviour { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		/// <summary>
		/// The seconds are dropped, and nothing here runs coroutines; in Unity, yielding this
		/// suspends a coroutine for that long in scaled time.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}
}
