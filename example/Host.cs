// The start: does the host's part for the game's scripts. It loads the level Logo, then reads
// commands from standard input, one a line, and runs frames of 0.02 s (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// One frame, in seconds: click, key and press each run one frame so the scripts see their
	/// input, and wait is counted in these frames.
	/// </summary>
	const float Frame = 0.02f;

	public static void Main()
	{
		Begin();
		// Console.ReadLine gives null at the end of input, which ends the loop.
		for (string line; (line = Console.ReadLine()) != null;)
			Do(line);
	}

	public static void Begin()
	{
		// Reset clears objects and saved keys; Register must fill the scene table before Load, or
		// "Logo" would load as an empty level.
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Logo");
	}

	public static void Do(string line)
	{
		// Repeated spaces make no empty words, so a blank or all-space line has none and does
		// nothing.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Rejoins the words from that index with single spaces: for "send A B hello  there",
		// rest(3) is "hello there".
		string rest(int from) => string.Join(" ", w.Skip(from));
		// Only input errors are caught: a missing word gives IndexOutOfRangeException, a bad
		// number FormatException, an unknown name or key ArgumentException; each is reported after
		// "? " and the next line is read.
		try
		{
			Command(w, rest);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Engine.Output("? " + e.Message);
		}
	}

	static void Command(string[] w, Func<int, string> rest)
	{
		switch (w[0])
		{
			case "wait":
				Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "click":
				// Only an active object can be clicked; the click is taken up by the next frame,
				// which Run then steps.
				Engine.Click((GameObject.Find(w[1]) ?? throw new ArgumentException("no active object " + w[1])).transform.position);
				Run(Frame);
				break;
			case "key":
				Engine.Key(Enum.Parse<KeyCode>(w[1]));
				Run(Frame);
				break;
			case "press":
				Engine.Press(w[1]);
				Run(Frame);
				break;
			case "move":
				// Puts the first object where the second is; Named also finds inactive objects.
				Named(w[1]).transform.position = Named(w[2]).transform.position;
				break;
			case "spawn":
				// An inactive template, such as a prefab, can be copied; the clone gets the second
				// object's position.
				Object.Instantiate(Named(w[1]), Named(w[2]).transform.position, Quaternion.identity);
				break;
			case "send":
				// With no fourth word the message carries null; otherwise the rest is parsed, with
				// bools allowed.
				Named(w[1]).SendMessage(w[2], w.Length > 3 ? Value(rest(3), true) : null);
				break;
			case "set":
				// Bools stay text here; "3" is saved as an int and "3.5" as a float, and anything
				// else comes back as a string, so the cast holds.
				var value = Value(rest(2), false);
				if (value is int i)
					PlayerPrefs.SetInt(w[1], i);
				else if (value is float f)
					PlayerPrefs.SetFloat(w[1], f);
				else
					PlayerPrefs.SetString(w[1], (string)value);
				break;
			case "show" when w.Length > 1:
				Show(Named(w[1]));
				break;
			case "show":
				Engine.Output("level " + Application.loadedLevelName);
				foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
					if ((go.GetComponent<GUIText>()?.text ?? go.GetComponent<TextMesh>()?.text) is string text)
						Engine.Output($"{go.name}: {text.Replace("\n", "\\n")}");
				Engine.Drawn.ForEach(Engine.Output);
				break;
			case "prefs":
				foreach (var p in Engine.Prefs)
					Engine.Output($"{p.Key} = {Text(p.Value)}");
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	static void Run(float seconds)
	{
		// Rounds to whole frames: "wait 1" gives 50, and anything under 0.01 s gives none.
		for (int n = (int)Math.Round(seconds / Frame); n > 0; n--)
			Engine.Step(Frame);
	}

	/// <summary>The object of that name, an active one first.</summary>
	static GameObject Named(string name) =>
		Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
		?? throw new ArgumentException("no object " + name);

	/// <summary>
	/// Tried in order bool, int, float, then the text itself; only with flag can "true" become a
	/// bool.
	/// </summary>
	static object Value(string text, bool flag)
	{
		if (flag && bool.TryParse(text, out var b))
			return b;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
			return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
			return f;
		return text;
	}

	static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

	/// <summary>Its state, its position, then each public member of a simple type of each component.</summary>
	static void Show(GameObject go)
	{
		Engine.Output($"{go.name} {(go.activeInHierarchy ? "active" : "inactive")} {go.transform.position}");
		foreach (var c in go.GetComponents<Component>())
			foreach (var m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				// Methods and events give null and are skipped; members declared on Object or
				// Component, such as name and tag, are left out, as are indexers, which GetValue
				// cannot read without arguments.
				var type = (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType;
				bool simple = type != null && (type.IsPrimitive || type == typeof(string));
				if (simple && m.DeclaringType != typeof(Object) && m.DeclaringType != typeof(Component)
					&& !(m is PropertyInfo p && p.GetIndexParameters().Length > 0))
				{
					var value = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
					Engine.Output($"{c.GetType().Name}.{m.Name} = {Text(value)}");
				}
			}
	}
}
