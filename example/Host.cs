/*
 * Turns text commands into engine actions and reports what the scene shows. Run splits a line into
 * a command word and its argument, then dispatches it. The frames and wait commands step
 * Engine.RunFrame by the fixed FrameTime; click, tap, type and key drive the UI and input; show
 * and inspect read state back as text. Every path-based command resolves its object through Find,
 * which walks names down from Engine.SceneRoots. Start registers the scene builders before it
 * loads one by name, and Run works on the scene that Start loaded.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads a scene, runs frames of 1/60 s and turns a player's commands into
/// taps, button presses, typing and keys; show and inspect read what the screen and the inspector show.
/// </summary>
public static class Host
{
	/// <summary>
	/// Each simulated frame advances the engine by 1/60 s, and wait converts seconds to frames with
	/// it, so wait 0.5 runs Round(0.5 / FrameTime) = 30 frames.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	public static void Start(string scene)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public static string Run(string line)
	{
		// The line splits into at most two pieces, the command word and everything after it, so
		// type keeps the spaces in its text.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			// int.Parse and float.Parse throw on a malformed number, and Run does not catch the
			// exception, so it reaches the caller.
			case "frames": Frames(int.Parse(rest)); return "";
			case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime)); return "";
			case "click": return Click(rest);
			case "tap": return Tap(rest);
			case "type": return Type(rest);
			case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); return "";
			case "show": return Show(rest);
			case "inspect": return Inspect(rest);
			case "quit": Engine.Quit(); return "";
			default: return "unknown command: " + words[0] + " (frames, wait, click, tap, type, key, show, inspect, quit)";
		}
	}

	static void Frames(int count)
	{
		// Engine.hasQuit is checked before each frame, so a quit raised by a frame's code ends the
		// loop early.
		for (int i = 0; i < count && !Engine.hasQuit; i++) Engine.RunFrame(FrameTime);
	}

	/// <summary>The object at PATH: names from the scene's root, separated by '/'.</summary>
	public static GameObject Find(string path)
	{
		// The first name is matched among the scene roots and each later name among the current
		// object's direct children; a miss at any step yields null. With duplicate names the first
		// match wins, so Canvas/Level/Prev finds Canvas, then its child Level, then Prev.
		string[] names = path.Split('/');
		Transform current = null;
		foreach (string name in names)
		{
			Transform next = null;
			if (current == null)
			{
				GameObject root = Roots().FirstOrDefault(g => g.name == name);
				next = root == null ? null : root.transform;
			}
			else
				for (int i = 0; i < current.childCount && next == null; i++)
					if (current.GetChild(i).gameObject.name == name) next = current.GetChild(i);
			if (next == null) return null;
			current = next;
		}
		return current == null ? null : current.gameObject;
	}

	static GameObject[] Roots()
	{
		return Engine.SceneRoots();
	}

	static string Click(string path)
	{
		GameObject go = Find(path);
		if (go == null) return "no object " + path;
		Button button = go.GetComponent<Button>();
		if (button == null) return path + " is not a button";
		// A press on an inactive or disabled button is ignored and still returns an empty string;
		// otherwise the listeners run in the order they were added.
		if (go.activeInHierarchy && button.enabled) button.onClick.Invoke();
		return "";
	}

	/// <summary>The pointer goes down at screen point X Y over the monster area, whose trigger fires.</summary>
	static string Tap(string rest)
	{
		// Tap needs two numbers, and the position is written before the click so that any listener
		// reading Input.mousePosition sees this point.
		float[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		Input.mousePosition = new Vector3(xy[0], xy[1], 0);
		return Click(Scenes.TapArea);
	}

	static string Type(string rest)
	{
		// The first word is the path and the whole remainder, spaces included, becomes the text;
		// with no remainder the field is emptied.
		string[] parts = rest.Split(' ', 2);
		GameObject go = Find(parts[0]);
		InputField field = go == null ? null : go.GetComponent<InputField>();
		if (field == null) return "no input field " + parts[0];
		field.text = parts.Length > 1 ? parts[1] : "";
		return "";
	}

	/// <summary>Each active object under PATH that shows something, with its Text, Image and button state, then the GUI labels.</summary>
	static string Show(string path)
	{
		StringBuilder output = new StringBuilder();
		if (path.Length > 0)
		{
			GameObject go = Find(path);
			if (go == null) return "no object " + path;
			ShowTree(go, 0, output);
		}
		else
			foreach (GameObject root in Roots()) ShowTree(root, 0, output);
		foreach (string label in GUI.labels) output.AppendLine("GUI: " + label);
		return output.ToString();
	}

	static bool ShowTree(GameObject go, int depth, StringBuilder output)
	{
		if (!go.activeInHierarchy) return false;
		// Children are written to their own buffer first, so an object is printed only when it or
		// a descendant has something to describe, yet its line still comes before its children's
		// lines. For example, a bare Canvas with a labelled child prints Canvas, then the child
		// indented by two spaces.
		StringBuilder children = new StringBuilder();
		bool any = false;
		// Using |= rather than || keeps visiting every child after the first one that shows
		// something.
		for (int i = 0; i < go.transform.childCount; i++) any |= ShowTree(go.transform.GetChild(i).gameObject, depth + 1, children);
		string own = Describe(go);
		if (own.Length == 0 && !any) return false;
		output.Append(new string(' ', depth * 2)).Append(go.name).AppendLine(own);
		output.Append(children);
		return true;
	}

	static string Describe(GameObject go)
	{
		string text = "";
		Text label = go.GetComponent<Text>();
		if (label != null && label.text.Length > 0) text += " \"" + label.text.Replace("\n", "\\n") + "\"";
		InputField field = go.GetComponent<InputField>();
		if (field != null) text += " [input \"" + field.text + "\"]";
		Button button = go.GetComponent<Button>();
		if (button != null) text += button.enabled ? " [button]" : " [button, disabled]";
		Image image = go.GetComponent<Image>();
		if (image != null) text += " image=" + (image.sprite == null ? "none" : image.sprite.name) + (image.color == Color.white ? "" : " " + image.color);
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null) text += " sprite=" + (sprite.sprite == null ? "none" : sprite.sprite.name) + (sprite.color == Color.white ? "" : " " + sprite.color);
		return text;
	}

	/// <summary>inspect Class.field (a static field) or inspect PATH Component.field.</summary>
	static string Inspect(string rest)
	{
		string[] parts = rest.Split(' ', 2);
		object target = null;
		// The last word is always the member, whether or not a path precedes it; it splits at its
		// last dot into a type name and a field name.
		string member = parts[parts.Length - 1];
		int dot = member.LastIndexOf('.');
		if (dot < 0) return "inspect Class.field or inspect PATH Component.field";
		string typeName = member.Substring(0, dot), fieldName = member.Substring(dot + 1);
		System.Type type;
		if (parts.Length == 2)
		{
			GameObject go = Find(parts[0]);
			if (go == null) return "no object " + parts[0];
			target = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == typeName);
			if (target == null) return "no component " + typeName + " on " + parts[0];
			type = target.GetType();
		}
		else
		{
			// A static lookup searches the assembly that holds spawner and the engine's assembly,
			// taking the first type with that simple name.
			type = new[] { typeof(spawner).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == typeName);
			if (type == null) return "no class " + typeName;
		}
		// NonPublic and Instance reach private and instance members; FlattenHierarchy adds the
		// public and protected static members of base types.
		const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
		FieldInfo field = type.GetField(fieldName, any);
		PropertyInfo property = field == null ? type.GetProperty(fieldName, any) : null;
		if (field == null && property == null) return "no field " + fieldName + " in " + type.Name;
		object value = field != null ? field.GetValue(target) : property.GetValue(target);
		return member + " = " + Format(value);
	}

	static string Format(object value)
	{
		if (value == null) return "null";
		if (value is UnityEngine.Object o) return o.name ?? o.GetType().Name;
		// The string case is tested before IEnumerable, because a string would otherwise print as
		// a list of characters.
		if (value is string s) return "\"" + s + "\"";
		if (value is double d) return d.ToString("R", CultureInfo.InvariantCulture);
		if (value is float f) return f.ToString("R", CultureInfo.InvariantCulture);
		// Two-dimensional arrays print row by row, so an int[2,2] holding 1, 2, 3, 4 gives [1, 2;
		// 3, 4].
		if (value is Array array && array.Rank == 2)
			return "[" + string.Join("; ", Enumerable.Range(0, array.GetLength(0)).Select(i =>
				string.Join(", ", Enumerable.Range(0, array.GetLength(1)).Select(j => Format(array.GetValue(i, j)))))) + "]";
		if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value.ToString();
	}
}
