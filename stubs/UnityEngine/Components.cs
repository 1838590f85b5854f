// Stand-in for Unity 4's UnityEngine (not Unity): built-in components; a line test against spheres.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Walks straight to its destination at its speed while enabled and updatePosition.</summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f, stoppingDistance;
		public bool updatePosition = true, updateRotation = true;
		Vector3 _destination;
		bool _hasPath;

		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return _hasPath ? Vector3.Distance(transform.position, _destination) : 0; } }

		public bool SetDestination(Vector3 target){
			_destination = target;
			_hasPath = true;
			return true;
		}

		void Update(){
			if(!_hasPath || !updatePosition) return;
			if(updateRotation) transform.LookAt(_destination);
			// Moves straight to the destination itself and ignores stoppingDistance and obstacles,
			// unlike Unity, whose agent follows the navmesh and stops within stoppingDistance.
			transform.position = Vector3.MoveTowards(transform.position, _destination, speed * Time.deltaTime);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> _parameters = new Dictionary<string, bool>();
		public void SetBool(string name, bool value){ _parameters[name] = value; }
		public void SetTrigger(string name){ _parameters[name] = true; }
		public bool GetBool(string name){ bool v; return _parameters.TryGetValue(name, out v) && v; }
	}

	public class Animation : Behaviour {
		public bool isPlaying = true;
		public void Stop(){ isPlaying = false; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play(){ isPlaying = true; }
	}

	public class Material : Object {}

	public class Renderer : Component {
		public Material material;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius){}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Collider : Component {}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask){ return mask.value; }
		public static implicit operator LayerMask(int value){ return new LayerMask { value = value }; }
	}

	public static class Physics {
		/// <summary>True where the segment meets the sphere collider of an active object whose layer is in layerMask.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask){
			hitInfo = new RaycastHit();
			Vector3 d = end - start;
			foreach(GameObject go in EngineHost.objects){
				SphereCollider s = go.GetComponent<SphereCollider>();
				if(s == null || !go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				Vector3 c = go.transform.position;
				Vector3 p = start + d * Math.Clamp(Vector3.Dot(c - start, d) / Math.Max(d.sqrMagnitude, 1e-9f), 0, 1);
				if(Vector3.Distance(p, c) <= s.radius){
					hitInfo.point = p;
					hitInfo.collider = s;
					return true;
				}
			}
			return false;
		}
	}
}
