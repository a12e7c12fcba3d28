// Stand-in for the Unity engine's objects and components: GameObject, Transform, MonoBehaviour (messages,
// Invoke, coroutines), colliders, Animation and AudioSource. No renderer, physics or audio device:
// a sound that plays is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool unloaded;
		public static implicit operator bool(Object o) => o != null && !o.unloaded;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Runtime.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Runtime.Wake(transform);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Runtime.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Runtime.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (var component in gameObject.components.ToArray())
				Runtime.Send(component, methodName);
			foreach (var child in transform.children.ToArray())
				child.BroadcastMessage(methodName, options);
		}

		// What the host's `show` tells of this component, or null for nothing.
		internal virtual string State() => null;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 euler;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// World position is the parent's position plus the local offset, ignoring the parent's
			// rotation and scale, which Unity applies.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		// Rotations are kept as Euler angles, each from 0 to 360, and a child's are its own.
		public Vector3 localEulerAngles
		{
			get => euler;
			set => euler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f));
		}

		public Quaternion rotation
		{
			get => new Quaternion { eulerAngles = euler };
			set => localEulerAngles = value.eulerAngles;
		}

		/// <summary>
		/// Adds the angles to the stored Euler angles; Unity instead composes a local-space
		/// rotation, which gives a different result when more than one axis turns.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => localEulerAngles = euler + new Vector3(xAngle, yAngle, zAngle);

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			float pitch = -(float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			localEulerAngles = new Vector3(pitch, yaw, 0f);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal override string State() => enabled ? "enabled" : "disabled";
	}

	public class MonoBehaviour : Behaviour
	{
		class Timer { public string method; public float left, every; }
		class Routine { public IEnumerator it; public float wait; public bool realtime; }

		internal bool awoken, started;
		internal string lastDraw;
		readonly List<Timer> timers = new List<Timer>();
		List<Routine> routines = new List<Routine>();

		public void Invoke(string methodName, float time) => timers.Add(new Timer { method = methodName, left = time });

		public void InvokeRepeating(string methodName, float time, float repeatRate) => timers.Add(new Timer { method = methodName, left = time, every = repeatRate });

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { it = routine };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		public void StopAllCoroutines() => routines = new List<Routine>();

		public static void print(object message) => Debug.Log(message);

		internal override string State() => lastDraw == null ? base.State() : base.State() + ", drew " + lastDraw;

		// One frame of Invoke timers (game time) and coroutines (while the object is active).
		internal void Tick()
		{
			foreach (var t in timers.ToArray())
			{
				t.left -= Time.deltaTime;
				if (t.left > 1e-4f || unloaded)
					continue;
				if (t.every > 0)
					t.left += t.every;
				else
					timers.Remove(t);
				Runtime.Send(this, t.method);
			}
			// Coroutines here only pause while the object is inactive and resume once it is active
			// again; Unity stops them when the object is deactivated.
			if (!gameObject.activeInHierarchy)
				return;
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && !unloaded)
				{
					r.wait -= r.realtime ? Runtime.step : Time.deltaTime;
					if (r.wait <= 1e-4f)
						Step(r);
				}
		}

		void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.it.MoveNext();
			}
			catch (Exception e)
			{
				Runtime.Report(e, GetType().Name);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			// Any other yielded value, including a nested Coroutine, resumes on the next frame
			// here, whereas Unity waits for the nested routine to finish.
			r.wait = r.it.Current is WaitForSeconds w ? w.seconds : r.it.Current is WaitForSecondsRealtime rt ? rt.seconds : 0f;
			r.realtime = r.it.Current is WaitForSecondsRealtime;
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal override string State() => enabled ? "enabled" : "disabled";
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Camera : Behaviour { }

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		internal override string State() => enabled ? "enabled" : "disabled";
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void Play()
		{
			if (!mute)
				Runtime.Print("sound: " + gameObject.name);
		}

		internal override string State() => mute ? "muted" : "unmuted";
	}

	public class AnimationState
	{
		public float speed = 1f, time, length = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		public bool Play(string animation, PlayMode mode)
		{
			// Any name plays and true is returned, and the mode is ignored; Unity returns false
			// for a clip it lacks.
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;

		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			var state = this[playing];
			state.time += deltaTime * state.speed;
			if (state.time > state.length || state.time < 0f)
			{
				state.time = 0f;
				playing = null;
			}
		}

		internal override string State() => playing == null ? "stopped" : "playing " + playing;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public enum SendMessageOptions { DontRequireReceiver }

	public enum PlayMode { StopSameLayer, StopAll }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
