using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test drives the game through the start's command reader, from a clean engine, clean
/// PlayerPrefs and clean statics: every static field of the game's assembly goes back to the value
/// its initializer gave it (a new, empty collection where it held one) before the Menu is loaded.
/// </summary>
public abstract class GameTest
{
	static readonly (FieldInfo field, object value)[] initial = typeof (Shell).Assembly.GetTypes ()
		.Where (t => !t.Name.Contains ('<') && !t.IsGenericTypeDefinition)
		.SelectMany (t => {
			RuntimeHelpers.RunClassConstructor (t.TypeHandle);
			return t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		})
		.Where (f => !f.IsLiteral && !f.IsInitOnly)
		.Select (f => (f, f.GetValue (null))).ToArray ();

	protected readonly Shell shell;

	protected GameTest ()
	{
		foreach (var (field, value) in initial)
			field.SetValue (null, value == null || value is ValueType || value is string ? value : Activator.CreateInstance (value.GetType ()));
		shell = new Shell ();
	}

	protected string Run (params string[] commands)
	{
		return string.Concat (commands.Select (shell.Run));
	}

	/// <summary>The named object's "NAME x y z yaw active" as numbers and a flag.</summary>
	protected (Vector3 position, float yaw, bool active) Where (string name)
	{
		string[] w = Run ("where " + name).Trim ().Split ('\n').Last ().Split (' ');
		int n = w.Length;
		return (new Vector3 (float.Parse (w [n - 5]), float.Parse (w [n - 4]), float.Parse (w [n - 3])), float.Parse (w [n - 2]), w [n - 1] == "True");
	}

	protected string Scene ()
	{
		return Run ("screen").Split ('\n').First (l => l.StartsWith ("scene: ")).Substring (7);
	}

	protected static Vector2 Centre (string name)
	{
		return GameObject.Find (name).guiTexture.GetScreenRect ().center;
	}
}
