using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	MainMenu menu;
	Ads ads;

	public MenuTests()
	{
		Engine.Reset();
		MainMenu.oneTime = false;
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		menu = cam.AddComponent<MainMenu>();
		cam.AddComponent<analytics_telterel>();
		foreach (System.Reflection.FieldInfo f in typeof(MainMenu).GetFields())
			if (f.FieldType == typeof(Texture))
				f.SetValue(menu, new Texture(f.Name, 256, 128));
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(menu, new GUIStyle(f.Name));
			else if (f.FieldType == typeof(AudioSource))
				f.SetValue(menu, new GameObject(f.Name).AddComponent<AudioSource>());
			else if (f.FieldType == typeof(GameObject))
				f.SetValue(menu, new GameObject(f.Name));
		menu.AdsObject = null;
		ads = new GameObject("Ads").AddComponent<Ads>();
		Engine.Frame();
	}

	void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
			Engine.Frame();
	}

	[Fact]
	public void PlayShowsLoadingAsksForAnAdThenReachesModeSelect()
	{
		Engine.mouse = new Vector2(500, 600);
		Engine.click = Engine.mouseDown = true;
		Engine.Frame();
		Engine.Frame();
		Assert.Contains("label LOADING...", Engine.gui);
		Wait(1);
		Assert.Equal(1, ads.interstitials);
		Wait(2);
		Assert.Contains("button mode_dr (80,220 343x379)", Engine.gui);
	}
}
