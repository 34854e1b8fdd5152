// Stand-in for the Unity engine: cameras, renderers, physics, sound and drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		/// <summary>
		/// Returns the first live camera of any kind, unlike Unity, where main is the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.Live<Camera>().FirstOrDefault();

		// Orthographic: the screen's height spans twice orthographicSize.
		public Vector3 ScreenToWorldPoint (Vector3 p) => transform.position
			+ new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0) * (orthographicSize * 2 / Screen.height) + new Vector3(0, 0, p.z);
	}

	public class SpriteRenderer : Component { public Color color = Color.white; }

	public class Material { public Color color; }

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		Material own;
		public Material material => own ??= new Material { color = sharedMaterial.color };
	}

	// A sphere of radius size around its transform.
	public class Collider : Behaviour { public float size = 0.5f; }

	// A square of half-width size around its transform.
	public class Collider2D : Behaviour { public float size = 0.5f; }

	public struct RaycastHit { public Transform transform; }

	public static class Physics
	{
		public static RaycastHit[] SphereCastAll (Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) => Engine.Live<Collider>()
			.Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && radius + c.size >= Vector3.Distance(c.transform.position,
				origin + direction * Math.Clamp(Vector3.Dot(c.transform.position - origin, direction), 0, maxDistance)))
			.Select(c => new RaycastHit { transform = c.transform }).ToArray();
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point) => Engine.Live<Collider2D>().FirstOrDefault(c =>
			Math.Abs(point.x - c.transform.position.x) <= c.size && Math.Abs(point.y - c.transform.position.y) <= c.size);
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
		// The project's layer table.
		public static int NameToLayer (string layerName) => Array.IndexOf(new[] { "Default", "HandCamera" }, layerName);
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new();
		public HashSet<string> triggers = new();
		// Set by the host.
		public bool inTransition;
		public void SetBool (string name, bool value) => parameters[name] = value;
		public void SetFloat (string name, float value) => parameters[name] = value;
		public void SetTrigger (string name) => triggers.Add(name);
		/// <summary>
		/// The layer index is ignored here, while Unity reports the transition on the given layer.
		/// </summary>
		public bool IsInTransition (int layerIndex) => inTransition;
	}

	public class ParticleSystem : Component
	{
		public int particleCount;
		public bool isPlaying;
		/// <summary>
		/// Emit only adds to a count and Play only sets a flag: no particles are simulated or ever
		/// die, unlike Unity.
		/// </summary>
		public void Emit (int count) => particleCount += count;
		public void Clear () => particleCount = 0;
		public void Play () => isPlaying = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only logs the clip and source names, while Unity plays the sound.
		/// </summary>
		public void PlayOneShot (AudioClip clip) => Engine.Out($"play {clip.name} on {name}");
	}

	public class Texture2D : Object
	{
		public static Texture2D whiteTexture { get; } = new Texture2D();
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle { public GUIStyleState normal = new(); public TextAnchor alignment; }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void Label (Rect position, string text, GUIStyle style) => Engine.Out($"label {text} {color}");
		public static void DrawTexture (Rect position, Texture2D image) => Engine.Out($"draw {position.width}x{position.height} {color}");
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine (Vector3 from, Vector3 to) => Engine.Out($"gizmo line {from} {to} {color}");
		public static void DrawSphere (Vector3 center, float radius) => Engine.Out($"gizmo sphere {center} {radius} {color}");
	}

	public static class QualitySettings { public static int level; public static int GetQualityLevel () => level; }
}
