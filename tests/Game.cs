using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

// One test at a time: the game prints to the one console.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The game started as the README's start command starts it, on a prefs file of its own, with typed commands.
/// </summary>
public class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	readonly string prefs = Path.GetTempFileName ();
	public readonly string Opened;
	public static readonly string[] ToLevelSelection = { "Menu.OnPlayClick", "wait 1" };
	public static readonly string[] ToGarage = { "Menu.OnPlayClick", "wait 1", "SelectLevel.OnIconClick 1" };
	public static readonly string[] IntoLevel1 = { "Menu.OnPlayClick", "wait 1", "SelectLevel.OnIconClick 1", "Upgrade.UsingBike 1", "wait 3" };

	/// <param name="saved">String prefs saved before this start, "key value" each.</param>
	public Game (params string[] saved)
	{
		Console.SetOut (output);
		PlayerPrefs.FilePath = prefs;
		foreach (string kv in saved)
			PlayerPrefs.SetString (kv.Split (' ') [0], kv.Split (' ') [1]);
		Program.Start (prefs);
		Opened = output.ToString ();
	}

	/// <summary>Types the commands and answers what they printed; no script may throw.</summary>
	public string Do (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string c in commands)
			Program.Run (c);
		string printed = output.ToString ();
		Assert.DoesNotContain ("Exception", printed);
		return printed;
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefs);
	}
}

/// <summary>
/// Runs a test as in a new process: the game, the example and the tests are loaded afresh, so each static
/// of the scripts and the stand-ins starts at its first value.
/// </summary>
public static class Fresh
{
	class Context : AssemblyLoadContext
	{
		public Context () : base ("fresh", true)
		{
		}

		protected override Assembly Load (AssemblyName name)
		{
			if (name.Name != "Game" && name.Name != "Example" && name.Name != "Tests")
				return null;
			return LoadFromAssemblyPath (Path.Combine (AppContext.BaseDirectory, name.Name + ".dll"));
		}
	}

	/// <summary>In the test runner's context, runs the calling test in a fresh one and answers true; there, answers false.</summary>
	public static bool Restart (object test, [CallerMemberName] string method = null)
	{
		if (AssemblyLoadContext.GetLoadContext (typeof(Fresh).Assembly).Name == "fresh")
			return false;
		Context context = new Context ();
		try {
			Type type = context.LoadFromAssemblyName (new AssemblyName ("Tests")).GetType (test.GetType ().FullName);
			type.GetMethod (method).Invoke (Activator.CreateInstance (type), null);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		} finally {
			context.Unload ();
		}
		return true;
	}
}
