using System;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and PlayerPrefs: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts the game as the start does, on fresh statics and empty PlayerPrefs, and plays it.</summary>
	public static class Play
	{
		/// <summary>A fresh process: every static of the game and the stand-ins back to its first value.</summary>
		public static void Fresh()
		{
			Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
			foreach (Type t in typeof(GlobalConstant).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer != null)
					Rerun(t.TypeInitializer);
			}
			Debug.logger = s => { };
			PlayerPrefs.Reload();
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Runs a static constructor again: Invoke does nothing on one that has run.</summary>
		static void Rerun(ConstructorInfo init)
		{
			var call = new System.Reflection.Emit.DynamicMethod("rerun", null, Type.EmptyTypes, typeof(Play).Module, true);
			var il = call.GetILGenerator();
			il.Emit(System.Reflection.Emit.OpCodes.Ldc_I8, (long)init.MethodHandle.GetFunctionPointer());
			il.Emit(System.Reflection.Emit.OpCodes.Conv_I);
			il.EmitCalli(System.Reflection.Emit.OpCodes.Calli, CallingConventions.Standard, typeof(void), Type.EmptyTypes, null);
			il.Emit(System.Reflection.Emit.OpCodes.Ret);
			((Action)call.CreateDelegate(typeof(Action)))();
		}

		/// <summary>Fresh statics, the saved values a test sets, then scene 0 as the start loads it.</summary>
		public static void Start(Action saved = null)
		{
			Fresh();
			if (saved != null)
				saved();
			Scenes.Start();
		}

		/// <summary>Starts and goes on to the menu, as scene 0 does after its time.</summary>
		public static void Menu(Action saved = null)
		{
			Start(saved);
			Wait(3);
			Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		}

		public static void Wait(float seconds) { EngineHost.Run(seconds); }

		public static GameObject Find(string path) { return Scenes.Need(path); }

		public static T Get<T>(string path) { return Scenes.Need(path).GetComponent<T>(); }

		/// <summary>A tap: a public method on a component, then a frame.</summary>
		public static void Tap(string path, string component, string method, object arg = null)
		{
			Commands.Call(Scenes.Need(path), component, method, arg == null ? null : Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>A click: the object's button and pointer-click handlers, then a frame.</summary>
		public static void Click(string path) { Commands.Click(Scenes.Need(path)); }

		public static void Key(KeyCode key)
		{
			Input.PressKey(key);
			EngineHost.Frame();
		}

		public static void Enter(string path, string other) { Scenes.Trigger(Scenes.Need(path), "OnTriggerEnter", Scenes.Need(other)); EngineHost.Frame(); }
	}
}
