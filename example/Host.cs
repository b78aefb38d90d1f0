// The host's part, as Unity does it for the game: builds the scene the game expects, then runs
// frames for typed commands and tells what the last frame showed. Screen pixels here have their
// origin at the top left, as on a screenshot.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GameSystem;
using UnityEngine;

public class Host {
	//the skin's custom styles by index, named for what the game draws with them
	static string[] styleNames = { "style0", "style1", "style2", "style3", "hudText", "style5", "mainMenuButton",
		"playAgainButton", "bigText", "bestText", "comboImage", "logo", "background", "heartFull", "heartEmpty",
		"smallText", "text", "coin", "coinText", "startButton", "gameOverMainMenuButton", "style21", "style22",
		"characters", "level1", "level2", "level3", "level4" };

	public GameManager game;
	Camera camera;

	public Host(){
		Screen.SetResolution(640, 960, true);
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0, 0, -10);
		camera = mainCamera.AddComponent<Camera>();
		AudioManager audioManager = mainCamera.AddComponent<AudioManager>();
		for(int i = 0; i < 3; i++){
			audioManager.audioClipArrayForMusic[i] = new AudioClip { name = "track " + i };
		}
		game = mainCamera.AddComponent<GameManager>();
		foreach(FieldInfo field in typeof(GameManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)){
			if(field.FieldType == typeof(GameObject) && field.Name != "backgroundImage") field.SetValue(game, Prefab(field.Name));
		}
		game.mSkin = new GUISkin { customStyles = styleNames.Select(name => new GUIStyle { name = name }).ToArray() };
	}

	//a blank sprite kept out of the scene, as a prefab is
	static GameObject Prefab(string name){
		GameObject prefab = new GameObject(name);
		prefab.tag = name.StartsWith("splat") ? "splat" : "Untagged";
		prefab.AddComponent<Renderer>();
		Engine.scene.Remove(prefab);
		return prefab;
	}

	//Runs one command; false when the line can't be read.
	public bool Do(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[words.Length];
		for(int i = 1; i < words.Length; i++){
			if(!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])) return false;
		}
		string command = words.Length == 0 ? "" : words[0] + " " + (words.Length - 1);
		switch(command){
			case "wait 1":
				for(int i = 0; i < Math.Round(numbers[1] / Time.deltaTime); i++) Frame();
				return true;
			case "tap 2":
				Touch(TouchPhase.Began, numbers[1], numbers[2], 0, 0);
				GUI.tap = new Vector2(numbers[1], numbers[2]);
				Touch(TouchPhase.Ended, numbers[1], numbers[2], 0, 0);
				Frame();
				return true;
			case "drag 4":
				int steps = 10;
				float stepX = (numbers[3] - numbers[1]) / steps, stepY = (numbers[4] - numbers[2]) / steps;
				Touch(TouchPhase.Began, numbers[1], numbers[2], 0, 0);
				for(int i = 1; i <= steps; i++) Touch(TouchPhase.Moved, numbers[1] + stepX * i, numbers[2] + stepY * i, stepX, -stepY);
				Touch(TouchPhase.Ended, numbers[3], numbers[4], 0, 0);
				Frame();
				return true;
			case "back 0":
				Input.keysDown.Add(KeyCode.Escape);
				Frame();
				return true;
			//the high score screen: nothing in the game opens it, a caller sets the menu
			case "menu 1":
				game.guiManager.displayMenuID = (int)numbers[1];
				Frame();
				return true;
			case "debug 0":
				Defines.displayDebugLabels = !Defines.displayDebugLabels;
				Frame();
				return true;
		}
		return false;
	}

	void Touch(TouchPhase phase, float x, float y, float deltaX, float deltaY){
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(deltaX, deltaY) } };
		Frame();
	}

	public void Frame(){
		if(!Application.isQuitting) Engine.Frame();
	}

	//where a sprite is on the screen, in pixels from the top left
	public Vector2 Pixels(Actor actor){
		Vector3 point = camera.WorldToScreenPoint(actor.spriteObject.transform.position);
		return new Vector2(point.x, Screen.height - point.y);
	}

	public string Describe(){
		AudioSource music = camera.audio;
		StringBuilder text = new StringBuilder();
		text.AppendLine("menu " + game.guiManager.displayMenuID + ", score " + Defines.SCORE + ", best " + Defines.BEST_SCORE + ", lives " + Defines.LIFE_LEFT
			+ ", coins " + game.totalMoneyEarned + ", music " + (music.clip == null ? "none" : music.clip.name + (music.loop ? " looping" : " once")));
		foreach(GUIControl control in GUI.controls){
			Rect r = control.position;
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} \"{1}\" {2} at {3:F0},{4:F0} size {5:F0}x{6:F0}",
				control.kind, control.text, control.style == null ? "-" : control.style.name, r.x, r.y, r.width, r.height));
		}
		foreach(Actor actor in game.actors.Concat(game.buckets)){
			if(actor.alive && actor.spriteObject != null){
				text.AppendLine("  " + (actor.type == 0 ? "birdie " : "bucket ") + actor.ID + ", combo " + actor.comboMultiplier + ", at " + Pixels(actor));
			}
		}
		return text.ToString();
	}
}
