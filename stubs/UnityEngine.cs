// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members the game calls, plus Engine, the host's side: registering scenes, loading one, running a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool isDestroyed, isKept;

		public static implicit operator bool(Object o) => o!=null && !o.isDestroyed;

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Objects.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Destroys at once, detaching from its parent; Unity's Destroy waits until the end of the
		/// frame.
		/// </summary>
		public static void Destroy(GameObject gameObject)
		{
			gameObject.transform.SetParent(null);
			Kill(gameObject);
		}

		internal static void Kill(GameObject gameObject)
		{
			gameObject.isDestroyed=true;
			Engine.Objects.Remove(gameObject);
			foreach(Component component in gameObject.components)
				component.isDestroyed=true;
			foreach(Transform child in gameObject.transform.children)
				Kill(child.gameObject);
		}

		public static void DontDestroyOnLoad(GameObject gameObject)
		{
			gameObject.isKept=true;
		}

		/// <summary>Deep copy of the object and its children; the copy is active.</summary>
		public static GameObject Instantiate(GameObject original)
		{
			// The copy keeps the original's name and is made active even from an inactive
			// original; Unity appends "(Clone)" and keeps the original's active state.
			GameObject copy=Copy(original, null);
			copy.activeSelf=true;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy=new GameObject(original.name){tag=original.tag, activeSelf=original.activeSelf};
			copy.components.Clear();
			foreach(Component component in original.components)
			{
				// MemberwiseClone copies fields shallowly, so references into the original
				// hierarchy still point at the original; Unity remaps them to the copy.
				Component clone=(Component)component.MemberwiseClone();
				clone.gameObject=copy;
				copy.components.Add(clone);
			}
			copy.transform=copy.GetComponent<Transform>();
			copy.transform.children=new List<Transform>();
			copy.transform.parent=null;
			copy.transform.SetParent(parent);
			foreach(Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag="Untagged";
		/// <summary>
		/// activeSelf is a writable field here, and SetActive only sets it; in Unity activeSelf is
		/// read-only and activation runs OnEnable or OnDisable.
		/// </summary>
		public bool activeSelf=true;
		public Transform transform;
		internal List<Component> components=new List<Component>();

		/// <summary>A RectTransform among the types takes the place of the Transform, as in Unity.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name=name;
			transform=(Transform)Add(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach(Type type in types.Where(t=>t!=typeof(RectTransform)))
				Add(type);
			// Awake waits for the next Engine.Run; Unity calls it inside the constructor when the
			// object is active.
			Engine.Objects.Add(this);
		}

		Component Add(Type type)
		{
			Component component=(Component)Activator.CreateInstance(type);
			component.gameObject=this;
			component.name=name;
			components.Add(component);
			return component;
		}

		public bool activeInHierarchy => activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>(bool includeInactive=false) where T : Component
		{
			if(!includeInactive && !activeInHierarchy)
				return null;
			T found=GetComponent<T>();
			foreach(Transform child in transform.children)
				found=found ?? child.gameObject.GetComponentInChildren<T>(includeInactive);
			return found;
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(g=>g.name==name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Objects.Where(g=>g.tag==tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive=false) where T : Component => gameObject.GetComponentInChildren<T>(includeInactive);
	}

	public class Transform : Component
	{
		/// <summary>
		/// position and rotation are kept per object and ignore the parent, unlike Unity's
		/// world-space values, which follow it.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation=new Quaternion(0, 0, 0, 1);
		public Transform parent;
		internal List<Transform> children=new List<Transform>();
		public int childCount => children.Count;
		public Vector3 forward => rotation*new Vector3(0, 0, 1);

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent=newParent;
			newParent?.children.Add(this);
		}

		public Transform FindChild(string path)
		{
			Transform found=this;
			foreach(string name in path.Split('/'))
				found=found?.children.Find(c=>c.name==name);
			return found;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled=true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool isAwake, isStarted;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView=60;
	}

	public class Canvas : Behaviour {}
	public class AudioListener : Behaviour {}
	public class Projector : Behaviour {}
	public class Collider : Behaviour {}
	public class MeshCollider : Collider {}

	public class SphereCollider : Collider
	{
		public float radius=0.5f;
	}

	public class AudioSource : Behaviour
	{
		public float volume=1;
		public bool isPlaying=true;
		public void Pause() { isPlaying=false; }
		public void UnPause() { isPlaying=true; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled sphere collider of an active object along the ray.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			// Only SphereColliders are tested, so mesh and other colliders never take a hit,
			// unlike Unity.
			hitInfo=new RaycastHit{distance=float.MaxValue};
			foreach(SphereCollider sphere in Object.FindObjectsOfType<SphereCollider>())
			{
				Vector3 toCentre=sphere.transform.position-origin;
				float along=Vector3.Dot(toCentre, direction);
				if(sphere.enabled && along>0 && along<hitInfo.distance && Vector3.Dot(toCentre, toCentre)-along*along<=sphere.radius*sphere.radius)
					hitInfo=new RaycastHit{collider=sphere, distance=along};
			}
			return hitInfo.collider!=null;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x=x; this.y=y; }
		public static bool operator ==(Vector2 a, Vector2 b) => a.x==b.x && a.y==b.y;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a==b);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x-b.x, a.y-b.y, a.z-b.z);
		public static float Dot(Vector3 a, Vector3 b) => a.x*b.x+a.y*b.y+a.z*b.z;
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x=x; this.y=y; this.z=z; this.w=w; }

		/// <summary>Degrees; z is applied first, then x, then y, as in Unity.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y)*Axis(1, 0, 0, x)*Axis(0, 0, 1, z);

		static Quaternion Axis(float x, float y, float z, float degrees)
		{
			float sin=(float)Math.Sin(degrees*Math.PI/360), cos=(float)Math.Cos(degrees*Math.PI/360);
			return new Quaternion(x*sin, y*sin, z*sin, cos);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y, a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
			a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w, a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r=q*new Quaternion(v.x, v.y, v.z, 0)*new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r=r; this.g=g; this.b=b; this.a=a; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a+(b-a)*Math.Clamp(t, 0, 1);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target-current)<=maxDelta ? target : current+Math.Sign(target-current)*maxDelta;
	}

	public static class Random
	{
		static readonly System.Random random=new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale=1;
		public static float unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime*timeScale;
	}

	/// <summary>
	/// Escape is the only key, so Enum.Parse accepts no other name.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => Engine.KeyUp==key;
		public static bool GetMouseButtonDown(int button) => button==0 && Engine.MouseDown;
	}

	/// <summary>Integers kept as "key=value" lines in a file whose path the host sets.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Every GetInt reads and every SetInt rewrites the file, whereas Unity keeps values in
		/// memory and writes them at Save or quit.
		/// </summary>
		public static string FilePath="PlayerPrefs.txt";

		static Dictionary<string, int> Load()
		{
			return File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l=>l.Split('=')).ToDictionary(p=>p[0], p=>int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			Load().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs=Load();
			prefs[key]=value;
			File.WriteAllLines(FilePath, prefs.Select(p=>p.Key+"="+p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.Scene;
		public static void OpenURL(string url) { Console.WriteLine("Open URL: "+url); }
		public static void Quit() { Engine.HasQuit=true; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep=-1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds=seconds; }
	}

	/// <summary>The host's side of the engine: scene builders, loading a scene, running a frame, input.</summary>
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes=new Dictionary<string, Action>();
		public static string Scene;
		public static KeyCode? KeyUp;
		public static bool MouseDown, HasQuit;
		internal static List<GameObject> Objects=new List<GameObject>();
		internal static string sceneToLoad;

		/// <summary>Destroys the old objects but those kept, builds the scene and wakes it.</summary>
		public static void LoadScene(string name)
		{
			foreach(GameObject gameObject in Objects.ToArray())
				if(gameObject && !gameObject.isKept)
					Object.Kill(gameObject);
			Scene=name;
			Scenes[name]();
			Run("Awake", b=>!b.isAwake, b=>b.isAwake=true);
		}

		/// <summary>Awake, Start and Update as Unity calls them, then the pending scene load.</summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime=seconds;
			Run("Awake", b=>!b.isAwake, b=>b.isAwake=true);
			Run("Start", b=>b.isActiveAndEnabled && !b.isStarted, b=>b.isStarted=true);
			Run("Update", b=>b.isActiveAndEnabled, b=>{});
			KeyUp=null;
			MouseDown=false;
			if(sceneToLoad!=null)
			{
				string name=sceneToLoad;
				sceneToLoad=null;
				LoadScene(name);
			}
		}

		static void Run(string method, Func<MonoBehaviour, bool> isDue, Action<MonoBehaviour> mark)
		{
			foreach(MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if(behaviour && isDue(behaviour))
				{
					mark(behaviour);
					MethodInfo found=behaviour.GetType().GetMethod(method, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
					if(found!=null)
						((Action)Delegate.CreateDelegate(typeof(Action), behaviour, found))();
				}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable=true;
	}

	public class Image : Behaviour
	{
		/// <summary>
		/// fillAmount and Slider.value are not clamped here; Unity clamps fillAmount to 0..1 and a
		/// slider's value to its range.
		/// </summary>
		public float fillAmount=1;
	}

	public class Slider : Behaviour
	{
		public float value, maxValue=1;
	}

	public class Text : Behaviour
	{
		public string text="";
		public Color color;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Deferred to the end of the frame, as in Unity.</summary>
		public static void LoadScene(string sceneName) { Engine.sceneToLoad=sceneName; }
		public static Scene GetActiveScene() => new Scene{name=Engine.Scene};
	}
}
