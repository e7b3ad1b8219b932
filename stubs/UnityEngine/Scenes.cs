// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder
// per build index and name; a load at the end of the frame replaces every object not kept by
// DontDestroyOnLoad with what the builder makes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		class Entry { public int index; public string[] names; public Action build; }

		static readonly List<Entry> scenes = new List<Entry>();
		static Scene active;
		static Entry pending;

		/// <summary>Registers the builder of a scene under its build index and the names that load it.</summary>
		public static void Register(int index, Action build, params string[] names)
		{
			scenes.Add(new Entry { index = index, names = names, build = build });
		}
		public static void ClearRegistry() { scenes.Clear(); }
		internal static void Reset() { active = new Scene(); pending = null; }

		public static Scene GetActiveScene() { return active; }
		public static Scene GetSceneAt(int i) { return active; }

		public static void LoadScene(int index) { Request(scenes.FirstOrDefault(s => s.index == index), "" + index); }
		public static void LoadScene(string name) { Request(Find(name), name); }
		public static void LoadSceneAsync(string name) { LoadScene(name); }

		static Entry Find(string name) { return scenes.FirstOrDefault(s => s.names.Contains(name)); }

		static void Request(Entry e, string what)
		{
			if (e == null)
			{
				Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			pending = e;
		}

		/// <summary>Loads a scene now, as the host does for the first one.</summary>
		public static void LoadNow(int index)
		{
			LoadScene(index);
			EndOfFrame();
		}

		internal static void EndOfFrame()
		{
			if (pending == null) return;
			Entry e = pending;
			pending = null;
			EngineHost.UnloadScene();
			active = new Scene { buildIndex = e.index, name = e.names.FirstOrDefault() ?? "" + e.index };
			EngineHost.Build(e.build);
		}
	}
}
