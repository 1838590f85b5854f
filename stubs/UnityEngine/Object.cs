// Stand-in for Unity 4's UnityEngine (not Unity): objects, components and their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o){ return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o){ return Alive(o); }
		public static bool operator ==(Object a, Object b){ return Alive(a) || Alive(b) ? (object)a == (object)b : true; }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return o is Object ? this == (Object)o : false; }
		public override int GetHashCode(){ return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name here, unlike Unity, whose Object.ToString also adds the type in
		/// parentheses after the name.
		/// </summary>
		public override string ToString(){ return name; }

		public static void DontDestroyOnLoad(Object o){
			GameObject go = o as GameObject;
			(go ?? ((Component)o).gameObject).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach(GameObject go in EngineHost.objects)
				if(go.activeInHierarchy)
					foreach(Component c in go.components)
						if(c is T) return (T)(Object)c;
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool _active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name = "New Game Object"){
			this.name = name;
			EngineHost.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			_active = value;
			EngineHost.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type){
			foreach(RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if(GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			EngineHost.Refresh(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type){ return components.Find(type.IsInstanceOfType); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		/// <summary>Calls the named method, whatever its visibility, on every component that has one.</summary>
		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach(Component c in components.ToArray()) received |= EngineHost.Call(c, methodName, value);
			if(!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name){ return EngineHost.objects.Find(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws an
		/// exception.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag){ return EngineHost.objects.Find(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, live, started;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine){
			Coroutine c = new Coroutine(this, routine);
			EngineHost.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines(){
			foreach(Coroutine c in EngineHost.coroutines) if(c.owner == this) c.done = true;
		}

		public void Invoke(string methodName, float time){ StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time){
			yield return new WaitForSeconds(time);
			EngineHost.Call(this, methodName, null);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Adds the parent's position and nothing else, unlike Unity, which also applies the
		/// parent's rotation and scale; rotation here is a plain world-space field.
		/// </summary>
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				if(_parent != null) _parent.children.Remove(this);
				_parent = value;
				if(value != null) value.children.Add(this);
				position = p;
			}
		}

		public Transform GetChild(int index){ return children[index]; }
		public void LookAt(Transform target){ LookAt(target.position); }

		public void LookAt(Vector3 worldPosition){
			Vector3 d = worldPosition - position;
			if(d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type){ this.type = type; }
	}
}
