/*
 * Turns one typed line into an engine action: the first word picks the command and the rest are
 * its arguments. Most commands end by advancing the engine one frame through EngineHost.Frame, so
 * their effects are in place before the next line. Call reaches a component's public method
 * through reflection, Click fires a button and pointer handlers, and Show formats an object's
 * state. Unknown words, missing arguments and failed parses throw out of Run to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	/// <summary>A player's taps and keys as typed commands (README: the start).</summary>
	public static class Commands
	{
		public static void Run(string line)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			switch (w[0])
			{
			case "call":
				// Words after the method name are joined back with single spaces into one
				// argument, so "call Shop Store Buy Red Car" passes "Red Car". With only four
				// words the method is called with no argument.
				Call(Scenes.Need(w[1]), w[2], w[3], w.Length > 4 ? string.Join(" ", w.Skip(4)) : null);
				break;
			case "key":
				// Key names are matched ignoring case, so "space" gives KeyCode.Space.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				EngineHost.Frame();
				break;
			case "axis":
				// Invariant culture keeps "0.5" meaning one half on any locale. Unlike key, axis
				// runs no frame.
				Input.SetAxis(w[1], float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "enter":
			case "stay":
			case "exit":
				// The message name is built from the command word, so "stay" becomes
				// "OnTriggerStay".
				if (!Scenes.Trigger(Scenes.Need(w[1]), "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), Scenes.Need(w[2])))
					Console.WriteLine("no contact: an object is inactive or has no enabled collider");
				EngineHost.Frame();
				break;
			case "hit":
				Scenes.Hit(Scenes.Need(w[1]), Scenes.Need(w[2]));
				EngineHost.Frame();
				break;
			case "click":
				Click(Scenes.Need(w[1]));
				break;
			case "wait":
				EngineHost.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.WriteLine(Show(Scenes.Need(w[1])));
				break;
			case "scene":
				Scene s = SceneManager.GetActiveScene();
				Console.WriteLine("scene " + s.buildIndex + " " + s.name + ": " + string.Join(", ", EngineHost.Objects().Where(g => g.transform.parent == null).Select(g => g.name)));
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
			}
		}

		/// <summary>Calls a public method of a component, as a button calls it, then runs a frame.</summary>
		public static object Call(GameObject go, string component, string method, string arg)
		{
			// The component is matched on its short type name only, and the first match wins.
			Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component);
			if (c == null)
				throw new ArgumentException(go.name + " has no " + component);
			// Overloads are told apart only by parameter count: the first public method with that
			// name and zero parameters, or one when an argument was given, is used.
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null)
				throw new ArgumentException(component + " has no public " + method);
			object[] args = arg == null ? null : new[] { Parse(arg, m.GetParameters()[0].ParameterType) };
			// Static methods get a null target. An exception thrown inside arrives wrapped in
			// TargetInvocationException.
			object result = m.Invoke(m.IsStatic ? null : c, args);
			EngineHost.Frame();
			return result;
		}

		/// <summary>A click on an object: its Button's onClick and OnPointerClick of its scripts, then a frame.</summary>
		public static void Click(GameObject go)
		{
			Button button = go.GetComponent<Button>();
			if (button != null)
				button.onClick.Invoke();
			foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>())
				h.OnPointerClick(new PointerEventData());
			EngineHost.Frame();
		}

		static object Parse(string text, Type type)
		{
			// Enums ignore case and strings pass as they are. Anything else goes through Convert,
			// so "2.5" becomes a float with a dot on any locale.
			if (type.IsEnum) return Enum.Parse(type, text, true);
			if (type == typeof(string)) return text;
			return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>An object's active state, its components and the texts of it and its children.</summary>
		public static string Show(GameObject go)
		{
			var lines = new List<string>
			{
				go.name + " active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " position=" + go.transform.position,
				"  components: " + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? "(off)" : "")))
			};
			// Passing true includes inactive children, and those not active in the hierarchy are
			// marked hidden.
			foreach (Text t in go.GetComponentsInChildren<Text>(true))
				lines.Add("  text " + t.name + (t.gameObject.activeInHierarchy ? "" : " (hidden)") + ": " + t.text);
			return string.Join(Environment.NewLine, lines);
		}
	}
}
