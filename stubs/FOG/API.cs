// Stand-in for the games portal SDK (namespace FOG): sign-in always succeeds, storage and scores are kept
// in memory, and links are kept and printed; no browser is opened and no server is reached.
using System;

namespace FOG {
	public static class API {
		public static FOGUser user = new FOGUser();
		/// <summary>The last score submitted, and the last link opened.</summary>
		public static int score;
		public static string url;
		static JSONObject storage = new JSONObject();

		public static void SetLanguage(string value) {
		}
		public static void setGameName(string value) {
		}
		public static void SetMode(APIMode value) {
		}
		public static void Initialise(string appId, string appKey, string userId, Action<bool> callback) {
			callback(true);
		}
		public static void SaveStorage(JSONObject data, Action<bool> callback) {
			storage = data;
			if (callback != null) {
				callback(true);
			}
		}
		public static void LoadStorage(Action<JSONObject> callback) {
			callback(storage);
		}
		public static void SubmitScore(int value, Action<bool> callback) {
			score = value;
			if (callback != null) {
				callback(true);
			}
		}
		public static void GoToExternalURL(string link) {
			GoToURL(link);
		}
		public static void GoToURL(string link) {
			url = link;
			Console.WriteLine("Open link: " + link);
		}
	}
}

public enum APIMode {
	Live
}
