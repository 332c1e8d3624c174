using System;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a fresh install would (no saved progress, the game's statics as at launch) and drives it with typed commands.
public static class TestGame
{
	static readonly Type[] statics = { typeof(GameVar), typeof(GameHelper), typeof(ItemManager), typeof(DialogReady), typeof(Server) };

	public static void Start(int scene = 0, Action setup = null)
	{
		PlayerPrefs.DeleteAll();
		foreach (Type type in statics) {
			if (type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
		}
		UnityEngine.Random.InitState(7);
		Host.Reset();
		Scenes.Register();
		if (setup != null) setup();
		Host.Start(scene);
		Host.Wait(1f);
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
		return label == null || !label.enabled ? null : label.text;
	}
}
