// Stand-in for the Unity engine's player loop: lifecycle messages, coroutines, Invoke, Destroy at
// the end of the frame and scene loads. The host builds the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Coroutine> routines = new List<Coroutine>();
		private static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		private static readonly List<Object> toDestroy = new List<Object>();
		internal static string levelToLoad;
		internal static int building;

		/// <summary>Builds the scene of that name; the host sets it.</summary>
		public static Action<string> sceneBuilder;
		public static bool quitRequested;

		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed).ToArray(); }

		/// <summary>The active objects at the root of the scene, in creation order.</summary>
		public static GameObject[] Roots() { return LiveObjects().Where(g => g.transform.parent == null).ToArray(); }

		public static void Frame()
		{
			// Each frame advances time by a fixed 1/30 s times timeScale, while Unity measures
			// deltaTime from the real frame time.
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			if (WWW.AnyPending()) System.Threading.Thread.Sleep(33);
			MonoBehaviour[] all = Behaviours();
			foreach (MonoBehaviour mb in all)
				if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.started) Call(mb, "Update", null);
			RunCoroutines();
			foreach (var inv in invokes.ToArray())
			{
				if (inv.Item1 == null) invokes.Remove(inv);
				else if (inv.Item3 <= Time.time) { invokes.Remove(inv); Call(inv.Item1, inv.Item2, null); }
			}
			foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.started) Call(mb, "LateUpdate", null);
			// OnGUI is sent once a frame here, while Unity can send it several times a frame, once
			// per GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.started) Call(mb, "OnGUI", null);
			GUI.pressedCaption = null;
			EndOfFrame();
		}

		private static MonoBehaviour[] Behaviours()
		{
			return LiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		private static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

		private static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject root in Roots()) if (!root.keepOnLoad) DestroyNow(root);
				Debug.Log("[scene] " + level);
				sceneBuilder(level);
			}
		}

		internal static void Destroy(Object o)
		{
			if ((object)o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		private static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		/// <summary>Calls a message by name, private ones too, as the engine does; an exception is logged.</summary>
		internal static object Call(object target, string methodName, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (m == null) continue;
				try
				{
					return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError("[exception] " + e.InnerException);
					return null;
				}
			}
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) routines.Add(co);
			return co;
		}

		private static bool Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError("[exception] " + e); return false; }
			if (!more) return false;
			co.waitingFor = co.routine.Current;
			WaitForSeconds wait = co.waitingFor as WaitForSeconds;
			if (wait != null) co.secondsLeft = wait.seconds;
			return true;
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.owner == null) { routines.Remove(co); continue; }
				// A coroutine whose object is inactive is only paused here and goes on when the
				// object is active again, while Unity stops an object's coroutines when it is
				// deactivated.
				if (!co.owner.gameObject.activeInHierarchy) continue;
				if (co.waitingFor is WaitForSeconds)
				{
					co.secondsLeft -= Time.deltaTime;
					if (co.secondsLeft > 0) continue;
				}
				else if (co.waitingFor is WWW && !((WWW)co.waitingFor).isDone) continue;
				if (!Step(co)) routines.Remove(co);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add(Tuple.Create(owner, methodName, Time.time + time));
		}

		/// <summary>Ends every object, routine and pending load, as a new start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject root in Roots()) DestroyNow(root);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			toDestroy.Clear();
			levelToLoad = null;
			quitRequested = false;
			Time.timeScale = 1;
			Time.time = 0;
			Input.NextFrame();
			PlayerPrefs.Load();
			Heyzap.HeyzapAds.started = false;
			GameBillingManager.Reset();
		}
	}
}
