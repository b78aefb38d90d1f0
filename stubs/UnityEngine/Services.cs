// Stand-in for the Unity engine (UnityEngine): saved values, web requests, the device's details and
// the leaderboard, with only the members the game calls. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine {
	//Kept as key=value lines in a file, so values last between runs.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load(){
			if(!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static bool HasKey(string key){
			return Load().ContainsKey(key);
		}

		//0 when the key is missing
		public static int GetInt(string key){
			Load().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value){
			Dictionary<string, int> values = Load();
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value){
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i){
			AddField(fieldName, i.ToString());
		}
	}

	//Posts the form over HTTP at once; a coroutine that yields it resumes when it is done.
	public class WWW {
		public string error;
		public string text = "";
		Task request;

		public bool isDone { get { return request.IsCompleted; } }

		public WWW(string url, WWWForm form){
			request = Post(url, form);
		}

		async Task Post(string url, WWWForm form){
			try {
				using HttpClient client = new HttpClient();
				HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if(!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch(Exception e){
				error = e.Message;
			}
		}
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	//This machine's values.
	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceModel { get { return RuntimeInformation.OSDescription; } }
		//in megabytes
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		//no graphics card
		public static int graphicsMemorySize { get { return 0; } }
	}

	//There is no leaderboard service: every report fails.
	public static class Social {
		public static void ReportScore(long score, string board, Action<bool> callback){
			callback(false);
		}
	}
}
