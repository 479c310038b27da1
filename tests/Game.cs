using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, loads one of the example's levels and plays it with the
// example's own commands.
static class Game
{
	// The race level takes the prefs the menu would have stored; 0 leaves a pref unset.
	public static void Load(int level, int mode = 0, int carnum = 0, int vrMode = 0)
	{
		Engine.Reset();
		Analytics.hits.Clear();
		MainMenu.oneTime = false;
		VehicleParent.shuru_karo = false;
		VehicleParent.ccc = 0;
		foreach (var pref in new[] { ("mode", mode), ("carnum", carnum), ("VRMode", vrMode) })
			if (pref.Item2 != 0)
				PlayerPrefs.SetInt(pref.Item1, pref.Item2);
		Levels.Register();
		Engine.LoadLevel(level);
		Engine.Frame();
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	// Whether the next frame draws this GUI item.
	public static bool Shows(string item)
	{
		Engine.Frame();
		return Engine.gui.Contains(item);
	}

	public static GameObject Find(string path) { return Program.Find(path); }
	public static int Count(string name) { return Engine.scene.FindAll(go => go.name == name).Count; }
	public static int Logged(string line) { return Engine.log.FindAll(l => l == line).Count; }
}
