/*
 * Stand-in for the Unity engine's platform services: Application, Screen (a 640 x 1136 portrait
 * phone), Camera, Physics, Debug, PlayerPrefs (kept in one file), WWW (a real HTTP GET), Social and
 * AndroidJavaClass (which calls the static method of the C# class that replaces the Java one).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese,
		Russian, Spanish, Thai, Turkish, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Application
	{
		private static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
		{
			{ "ar", SystemLanguage.Arabic }, { "en", SystemLanguage.English }, { "fr", SystemLanguage.French },
			{ "de", SystemLanguage.German }, { "id", SystemLanguage.Indonesian }, { "it", SystemLanguage.Italian },
			{ "ja", SystemLanguage.Japanese }, { "ko", SystemLanguage.Korean }, { "pt", SystemLanguage.Portuguese },
			{ "ru", SystemLanguage.Russian }, { "es", SystemLanguage.Spanish }, { "th", SystemLanguage.Thai },
			{ "tr", SystemLanguage.Turkish }, { "vi", SystemLanguage.Vietnamese }
		};

		public static int targetFrameRate { get; set; }

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>The machine's language, from its culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (culture.TwoLetterISOLanguageName == "zh")
				{
					return (culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")) ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				}
				SystemLanguage language;
				return languages.TryGetValue(culture.TwoLetterISOLanguageName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>Where the app keeps its data: save/ under the folder it was started from, unless
		/// the start or a test points it elsewhere.</summary>
		public static string persistentDataPath { get; set; } = Path.GetFullPath("save");

		public static string temporaryCachePath
		{
			get { return Directory.CreateDirectory(Path.Combine(persistentDataPath, "cache")).FullName; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();

		public float orthographicSize { get; set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept as JSON in PlayerPrefs.json under Application.persistentDataPath, written on
	/// every change.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string loadedFrom;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.Parse(GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}
	}

	/// <summary>A GET through an HttpClient of its own, which follows http_proxy (or
	/// HttpClient.DefaultProxy); a failed request gives no bytes and empty text.</summary>
	public class WWW
	{
		private readonly Task<byte[]> request;

		public WWW(string url)
		{
			request = new HttpClient().GetByteArrayAsync(url);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public byte[] bytes { get { return request.IsCompletedSuccessfully ? request.Result : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>Null once the request succeeded; else why it failed, an error status among them.</summary>
		public string error { get { return request.IsCompletedSuccessfully ? null : request.Exception?.GetBaseException().Message ?? "cancelled"; } }

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(bytes);
				return texture;
			}
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}
	}

	/// <summary>Reaches the C# class that stands in for the Java class of that name.</summary>
	public class AndroidJavaClass : IDisposable
	{
		private readonly Type type;

		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>Holds no native reference here, so there is nothing to release.</summary>
		public void Dispose()
		{
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}
