// The host: registers the two scenes, starts scene 0 and runs frames while it reads one command a line
// from standard input (the commands are in the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Reads commands until standard input ends or Execute answers false. Start must run first so
	/// that scene 0 exists.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Execute(line)) { }
	}

	public static void Start()
	{
		// Parsing and printing use the invariant culture, so "0.5" parses with a dot and Show
		// prints dots in any locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Reset();
		Engine.LoadScene(0);
		Engine.Frame();
	}

	// Runs one command and then one frame (wait runs its own); answers false when the game ends.
	public static bool Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try
		{
			switch (words[0])
			{
				case "quit": return false;
				case "show": Show(); return true;
				case "wait":
					// Seconds become whole frames: "wait 1" runs 1 / 0.02 = 50 frames. It stops
					// early if the game quits, and it returns here so the extra frame below does
					// not run.
					for (int i = (int)Math.Round(float.Parse(words[1]) / Engine.FrameStep); i > 0 && !Engine.quit; i--) Engine.Frame();
					return !Engine.quit;
				case "key": Engine.keys.Add(Enum.Parse<KeyCode>(words[1])); break;
				// All words between the command and the last one form the axis name, so "axis
				// Mouse X 0.5" sets axes["Mouse X"] to 0.5. Frame clears keys and axes, so each
				// lasts one frame.
				case "axis": Engine.axes[string.Join(" ", words[1..^1])] = float.Parse(words[^1]); break;
				// An unknown command, object or member runs no frame.
				default: if (!Click(words[0], words.Skip(1).ToArray())) return true; break;
			}
		}
		catch (TargetInvocationException e) { Console.WriteLine("Exception in " + words[0] + ": " + e.InnerException); }
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is IndexOutOfRangeException || e is OverflowException)
		{
			Console.WriteLine("bad argument: " + line);
			return true;
		}
		// This is reached after a command succeeds and also after an exception inside an invoked
		// member, so both advance one frame. A bad argument does not.
		Engine.Frame();
		return !Engine.quit;
	}

	// Obj.Member args: calls a public method of a component of Obj, or sets a public field or property.
	static bool Click(string target, string[] args)
	{
		int dot = target.IndexOf('.');
		if (dot < 0)
		{
			Console.WriteLine("unknown command: " + target);
			return false;
		}
		string name = target.Substring(0, dot), member = target.Substring(dot + 1);
		// An active object of that name wins, and an inactive one is the fallback, so a hidden
		// panel's members can still be called or set.
		GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
		if (go == null)
		{
			Console.WriteLine("unknown object: " + name);
			return false;
		}
		foreach (Component c in go.GetComponents<Component>())
		{
			Type type = c.GetType();
			// Only the name and the argument count are matched. Among overloads with the same
			// count, the first one GetMethods yields is used.
			MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
			if (method != null)
			{
				method.Invoke(c, method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
				return true;
			}
			// A field or property takes exactly one value, so any other count moves on to the next
			// component.
			if (args.Length != 1) continue;
			PropertyInfo property = type.GetProperty(member);
			FieldInfo field = type.GetField(member);
			if (property != null && property.CanWrite) property.SetValue(c, Parse(args[0], property.PropertyType));
			else if (field != null) field.SetValue(c, Parse(args[0], field.FieldType));
			else continue;
			return true;
		}
		Console.WriteLine("unknown member: " + target);
		return false;
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text, true);
		// Text such as "10,20" makes a Vector2. A parameter of any BaseEventData type instead gets
		// a PointerEventData at that position.
		if (type == typeof(Vector2) || typeof(BaseEventData).IsAssignableFrom(type))
		{
			string[] xy = text.Split(',');
			Vector2 position = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
			return type == typeof(Vector2) ? position : new PointerEventData { position = position };
		}
		// Any other type goes through Convert.ChangeType, for example "3" to an int.
		return Convert.ChangeType(text, type);
	}

	// One line for each object active in the hierarchy that shows something.
	static void Show()
	{
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			string[] parts = go.GetComponents<Component>().Select(Describe).Where(s => s != null).ToArray();
			if (parts.Length > 0) Console.WriteLine(go.name + ": " + string.Join(", ", parts));
		}
	}

	static string Describe(Component c)
	{
		switch (c)
		{
			// A disabled Text gives null and is left out. The other cases print whether or not
			// their component is enabled.
			case Text t: return t.enabled ? "\"" + t.text + "\"" : null;
			case Toggle t: return t.isOn ? "on" : "off";
			case Button b: return b.interactable ? "button" : "button, not interactable";
			case Slider s: return "value " + s.value;
			case Scrollbar s: return "value " + s.value;
			case Image i: return "alpha " + i.color.a.ToString("0.00");
			case SpriteRenderer r: return "sprite " + (r.sprite == null ? "none" : r.sprite.name);
			case AudioSource a: return "clip " + (a.clip == null ? "none" : a.clip.name) + ", volume " + a.volume + (a.isPlaying ? ", playing" : "");
			case EnemyScript e: return "at " + e.transform.position + ", health " + e.health;
			case Camera cam: return "field of view " + cam.fieldOfView + ", rotation " + cam.transform.eulerAngles;
			default: return null;
		}
	}
}
