// Stand-in for the Unity engine (UnityEngine): the frame loop, time, input, the application and
// the phone. Engine is the host's side of it: what Unity itself does each frame. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		//One frame: Start for each behaviour new to the scene, then Update and its coroutines, then
		//OnGUI. The frame's input is used up at its end.
		public static void Frame(){
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = behaviours.FindAll(behaviour => scene.Contains(behaviour.gameObject));
			foreach(MonoBehaviour behaviour in live){
				if(!behaviour.started){
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in live){
				Call(behaviour, "Update");
				behaviour.ResumeCoroutines();
			}
			GUI.controls.Clear();
			foreach(MonoBehaviour behaviour in live){
				Call(behaviour, "OnGUI");
			}
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			GUI.tap = null;
		}

		static void Call(MonoBehaviour behaviour, string message){
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null) method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
		public static float time;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch {
		public TouchPhase phase;
		//in pixels from the bottom left of the screen
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	//Filled by the host for one frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index){
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key){
			return keysDown.Contains(key);
		}
	}

	public static class Application {
		public static bool isQuitting;

		public static void Quit(){
			isQuitting = true;
			Console.WriteLine("the game quits");
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Handheld {
		public static void Vibrate(){
			Console.WriteLine("the phone vibrates");
		}
	}
}
