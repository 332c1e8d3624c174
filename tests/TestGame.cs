/*
 * Gives each test a fresh game. Start clears PlayerPrefs, restores the captured statics and seeds
 * Random before the scene starts. Do and Label then drive and read the UI by object path. Parallel
 * runs are off because every test shares these statics and prefs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a fresh install would (no saved progress, the game's statics as at launch) and drives it with typed commands.
public static class TestGame
{
	static Dictionary<FieldInfo, object> launch;

	public static void Start(int scene = 0, Action setup = null)
	{
		PlayerPrefs.DeleteAll();
		ResetStatics();
		UnityEngine.Random.InitState(7);
		Host.Reset();
		Scenes.Register();
		// setup runs after the reset but before Host.Start, so its prefs and flags are what the
		// scene sees.
		if (setup != null) setup();
		Host.Start(scene);
		Host.Wait(1f);
	}

	// The game's static fields as they are when the program starts.
	static void ResetStatics()
	{
		if (launch == null) {
			launch = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(GameVar).Assembly.GetTypes()) {
				if (type.ContainsGenericParameters) continue;
				// Running the static constructor first makes the snapshot hold initializer values
				// rather than defaults.
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsLiteral && !f.IsInitOnly) launch[f] = Copy(f.GetValue(null));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in launch) field.Key.SetValue(null, Copy(field.Value));
	}

	static object Copy(object value)
	{
		Array array = value as Array;
		// Arrays are cloned on capture and on restore, so a test writing an element leaves the
		// snapshot intact; the clone is shallow.
		return array != null ? array.Clone() : value;
	}

	public static string Do(params string[] commands)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string command in commands) sb.Append(Host.Execute(command));
		return sb.ToString();
	}

	public static string Label(string path)
	{
		GameObject go = Host.Find(path);
		UILabel label = go == null ? null : go.GetComponent<UILabel>();
		// A missing object, a missing UILabel or a disabled one each give null.
		return label == null || !label.enabled ? null : label.text;
	}
}
