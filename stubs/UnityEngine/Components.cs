// Stand-in for the Unity engine's built-in components and assets (no registry serves the engine):
// plain data with the members that the project calls; nothing is rendered or simulated.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first enabled camera of the scene.
		/// </summary>
		public static Camera main {
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
		}
	}

	public enum ForceMode
	{
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>
		/// An acceleration over one fixed step; a kinematic body is not moved by forces.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic)
				velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		private bool ownMaterial;

		/// <summary>
		/// The first read gives this renderer its own copy of the shared material.
		/// </summary>
		public Material material {
			get {
				if (!ownMaterial) {
					sharedMaterial = new Material { color = sharedMaterial == null ? Color.white : sharedMaterial.color };
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The state last asked for.
		/// </summary>
		public string state { get; private set; }

		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			state = stateName;
		}
	}
}
