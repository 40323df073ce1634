using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game afresh at the main menu, with no saved prefs, and drives it with the
// host's commands.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		GC.CURRENT_LEVEL = 1;
		GC.isFireDown = GC.isGamePaused = false;
		Program.Start();
	}

	protected string Out { get { return output.ToString(); } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	// Runs the commands and answers what they printed.
	protected string Run(params string[] commands)
	{
		int mark = Out.Length;
		Do(commands);
		return Out.Substring(mark);
	}

	protected static int Count(string text, string line) { return text.Split(line).Length - 1; }
	protected static T Get<T>(string name) { return Engine.Objects.First(o => o.name == name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<Text>(name).text; }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("enemies"); } }

	// Opens classic level N from the menu and waits for the game scene.
	protected static void Play(int level)
	{
		Do("MainMenu.OnNextClicked", "Mode.OnClassicClicked", "ClassicMode.button " + level, "ClassicMode.playNow", "wait 2.1");
	}

	// Runs frames until the condition holds, for 20 seconds at the most.
	protected static void WaitUntil(Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition(); i++) Do("wait 0.02");
	}

	// Holds fire until that many enemies are dead.
	protected static void FireUntil(int kills)
	{
		Do("Player.OnFireDown");
		WaitUntil(() => EnemyScript.enemydie >= kills);
		Do("Player.OnFireUp");
	}
}
