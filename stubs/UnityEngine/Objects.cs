// Stand-in for the Unity engine (UnityEngine): scene objects, components, the orthographic camera,
// audio and the screen, with only the members the game calls. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original){
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		//The clone keeps the original's name, tag, scale and components, at the given position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = (GameObject)original;
			// The clone keeps the original's name in this stub, while Unity appends "(Clone)" to
			// it.
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			foreach(Component component in source.components){
				clone.Add((Component)component.MemberwiseClone());
			}
			Console.WriteLine("instantiated " + clone.name + " at " + position);
			return clone;
		}

		public static void Destroy(Object obj){
			// The object leaves the scene at once in this stub, while Unity destroys it only after
			// the current frame's update loop.
			if(Engine.scene.Remove((GameObject)obj)){
				Console.WriteLine("destroyed " + obj.name);
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
	}

	//A new GameObject is in the scene; prefabs are GameObjects that the host takes out of it.
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components){
				if(component is T found) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			foreach(RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true)){
				if(!components.Exists(component => required.type.IsInstanceOfType(component))){
					Add((Component)Activator.CreateInstance(required.type));
				}
			}
			T added = new T();
			Add(added);
			return added;
		}

		internal void Add(Component component){
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.scene.FindAll(gameObject => gameObject.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type){
			this.type = type;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<IEnumerator> coroutines = new List<IEnumerator>();

		//Runs to the first yield now, then on each frame once what it waits for is done.
		public void StartCoroutine(IEnumerator routine){
			if(routine.MoveNext()) coroutines.Add(routine);
		}

		internal void ResumeCoroutines(){
			foreach(IEnumerator routine in coroutines.ToArray()){
				// Only a WWW is waited on here; any other yielded value resumes the coroutine on
				// the next frame, unlike Unity, where WaitForSeconds, for instance, waits out its
				// time.
				if(routine.Current is WWW request && !request.isDone) continue;
				if(!routine.MoveNext()) coroutines.Remove(routine);
			}
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	//An orthographic camera looking along +z; orthographicSize is half the view's height in world units.
	public class Camera : Component {
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				foreach(GameObject gameObject in Engine.scene){
					if(gameObject.tag == "MainCamera" && gameObject.GetComponent<Camera>() != null) return gameObject.GetComponent<Camera>();
				}
				return null;
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		//position.z is the distance in front of the camera
		public Vector3 ScreenToWorldPoint(Vector3 position){
			Vector3 eye = gameObject.transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * unitsPerPixel, eye.y + (position.y - Screen.height / 2f) * unitsPerPixel, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position){
			Vector3 eye = gameObject.transform.position;
			return new Vector3((position.x - eye.x) / unitsPerPixel + Screen.width / 2f, (position.y - eye.y) / unitsPerPixel + Screen.height / 2f, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position){
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), new Vector3(0, 0, 1));
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;

		public void Play(){
			Console.WriteLine("music plays " + clip.name + (loop ? ", looping" : ", once"));
		}

		/// <summary>
		/// Stop does nothing in this stub, unlike Unity, which stops the clip that is playing.
		/// </summary>
		public void Stop(){
		}
	}

	public static class Screen {
		public static int width;
		public static int height;

		public static void SetResolution(int width, int height, bool fullscreen){
			Screen.width = width;
			Screen.height = height;
		}
	}
}
