// Stand-in for the Unity engine's built-in components and assets (Camera, GUITexture, AudioSource
// as the sound device's stand-in, blank Texture and AudioClip), immediate-mode GUI, WWW,
// WaitForSeconds and the Android bridge (a device with no other apps installed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return (Camera)GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class BoxCollider : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		/// <summary>
		/// HitTest here checks pixelInset alone, while Unity also offsets the rectangle by the
		/// transform's position in the viewport.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	/// <summary>Prints what would sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[audio] " + name + " plays " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine("[audio] " + name + " stops " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) { Console.WriteLine("[audio] " + name + " plays " + shot.name + " once"); }
	}

	/// <summary>A button is pressed in the frame after the host pressed its caption.</summary>
	public static class GUI
	{
		internal static string pressedCaption;
		public static Matrix4x4 matrix;
		/// <summary>
		/// The rectangle is ignored here, unlike Unity, where only a click inside it makes the
		/// button return true.
		/// </summary>
		public static bool Button(Rect position, string text) { return GUILayout.Button(text); }
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return GUI.pressedCaption != null && GUI.pressedCaption == text.Trim(); }
	}

	public static class GUIHost
	{
		public static void Press(string caption) { GUI.pressedCaption = caption.Trim(); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Reads a file path, file:// or http(s) address for real.</summary>
	public class WWW : IDisposable
	{
		private static readonly HttpClient client = new HttpClient();
		private static readonly List<WWW> live = new List<WWW>();
		private readonly CancellationTokenSource cancel = new CancellationTokenSource();
		private readonly Task<string> request;

		public WWW(string url)
		{
			live.Add(this);
			request = Task.Run(() =>
			{
				if (url.StartsWith("http://") || url.StartsWith("https://")) return client.GetStringAsync(url, cancel.Token);
				return File.ReadAllTextAsync(url.StartsWith("file://") ? new Uri(url).LocalPath : url, cancel.Token);
			});
		}

		internal static bool AnyPending()
		{
			live.RemoveAll(w => w.isDone || w.cancel.IsCancellationRequested);
			return live.Count > 0;
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }

		public string error
		{
			get
			{
				if (!request.IsCompleted || request.IsCompletedSuccessfully) return null;
				return request.Exception == null ? "cancelled" : request.Exception.InnerException.Message;
			}
		}

		public void Dispose() { cancel.Cancel(); }
	}

	/// <summary>The device: no other app is installed, so the package list is empty.</summary>
	public class AndroidJavaObject
	{
		private readonly List<AndroidJavaObject> packages = new List<AndroidJavaObject>();

		public AndroidJavaObject(string className, params object[] args) { }

		public T Call<T>(string methodName, params object[] args)
		{
			// Only getPackageManager, getInstalledPackages, size and get answer. Any other name
			// gives null here, where Unity calls the Java method.
			object result = null;
			if (methodName == "getPackageManager" || methodName == "getInstalledPackages") result = new AndroidJavaObject("java.lang.Object");
			else if (methodName == "size") result = packages.Count;
			else if (methodName == "get") result = packages[(int)args[0]];
			return (T)result;
		}

		public T Get<T>(string fieldName) { throw new InvalidOperationException("no field " + fieldName); }
		/// <summary>
		/// Whatever field is named, this returns a new object, where Unity reads that static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject("android.app.Activity"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
