using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's host: its scenes, its commands and the engine's frames.</summary>
public abstract class Play
{
	protected readonly List<string> Lines = new List<string>();

	/// <summary>A fresh start at Logo, then the commands.</summary>
	protected void Run(params string[] commands)
	{
		Lines.Clear();
		Engine.Output = Lines.Add;
		Host.Begin();
		Do(commands);
	}

	protected void Do(params string[] commands)
	{
		foreach (var command in commands)
			Host.Do(command);
	}

	/// <summary>The main menu's picker, on a player who has played before.</summary>
	protected void Menu(params string[] commands) => Run(new[] { "set level 5", "wait 6.1", "click PLAY" }.Concat(commands).ToArray());

	/// <summary>The game level that the loading scene picks for this gun, just loaded.</summary>
	protected void Level(string gun)
	{
		Run("set GUN " + gun);
		Engine.Load("async");
		Do("wait 3.1");
	}

	/// <summary>The game once the intro clip has ended and the weapon is out.</summary>
	protected void Game(string gun, params string[] commands)
	{
		Level(gun);
		Do("wait 2.2");
		Do(commands);
	}

	protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
	protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
	protected static bool On(string name) => Obj(name).activeInHierarchy;
	protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);
	protected int Said(string line) => Lines.Count(l => l == line);
	protected void NoErrors() => Assert.DoesNotContain(Lines, l => l.StartsWith("error") || l.StartsWith("warning"));
}
