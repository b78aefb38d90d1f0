// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each frame's
// controls are kept for the host to show, and a button answers the frame's tap. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public string name;
	}

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	public record GUIControl(string kind, Rect position, string text, GUIStyle style);

	public static class GUI {
		//the controls of the last OnGUI pass
		public static List<GUIControl> controls = new List<GUIControl>();
		//where the screen was tapped this frame, in GUI pixels from the top left; set by the host
		public static Vector2? tap;

		public static void Label(Rect position, string text){
			Label(position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style){
			controls.Add(new GUIControl("label", position, text, style));
		}

		//The first button that holds the tap takes it, so no later control sees it.
		public static bool Button(Rect position, string text, GUIStyle style){
			controls.Add(new GUIControl("button", position, text, style));
			if(tap == null || !position.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}
	}
}
