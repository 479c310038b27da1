/*
 * Register hands Engine one builder method per scene, and Engine.LoadLevel later clears the scene
 * and runs the chosen builder. Each builder creates objects, which the GameObject constructor adds
 * to Engine.scene, and then wires the scripts' fields to them. AddComponent runs Awake at once, so
 * a script's Awake sees these fields unset; only its Start, on the next Frame, sees them set. Car
 * and Bullet pass their result through Engine.Prefab, so those objects and their parts serve only
 * as templates for Instantiate.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the two scenes: builds level 0 "menu" and level 1 "MyProject" in code,
/// as the scene files place them. Every Texture, GUIStyle and AudioClip is a blank placeholder named
/// after its field.
/// </summary>
public static class Levels
{
	/// <summary>
	/// The order of these calls sets the level indices: menu is 0, which Program loads first, and
	/// MyProject is 1.
	/// </summary>
	public static void Register()
	{
		Engine.AddLevel("menu", Menu);
		Engine.AddLevel("MyProject", Race);
	}

	static void Menu()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 1.5f, -0.6f);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		MainMenu menu = Art(cam.AddComponent<MainMenu>());
		cam.AddComponent<analytics_telterel>();
		menu.CarAudio1 = new GameObject("CarAudio1").AddComponent<AudioSource>();
		menu.CarAudio2 = new GameObject("CarAudio2").AddComponent<AudioSource>();
		menu.CarAudio3 = new GameObject("CarAudio3").AddComponent<AudioSource>();
		menu.CarAudio4 = new GameObject("CarAudio4").AddComponent<AudioSource>();
		menu.CarAudio5 = new GameObject("CarAudio5").AddComponent<AudioSource>();
		menu.guns1 = new GameObject("guns1");
		menu.guns2 = new GameObject("guns2");
		menu.guns3 = new GameObject("guns3");
		menu.guns4 = new GameObject("guns4");
		menu.guns5 = new GameObject("guns5");
		// Left inactive, so GameObject.Find skips it until SetActive(true) is called on it.
		menu.ppCanvas = new GameObject("ppCanvas");
		menu.ppCanvas.SetActive(false);
		new GameObject("Ads").AddComponent<Ads>();
	}

	// The grid: the player's spot ahead, the two computer cars behind it facing it.
	static void Race()
	{
		new GameObject("analytics").AddComponent<analytics_telterel>();
		GameObject second = new GameObject("second_cam");
		second.transform.position = new Vector3(323, 4, -395);
		second.transform.eulerAngles = new Vector3(10, 0, 0);
		second.SetActive(false);
		GameObject intro = new GameObject("intro_cam");
		intro.transform.position = new Vector3(290, 2, -360);
		intro.transform.eulerAngles = new Vector3(0, 90, 0);
		intro.AddComponent<cam_move_start>().second_cam = second;

		CamSelection cams = new GameObject("CamSelection").AddComponent<CamSelection>();
		cams.single_cam = new GameObject("single_cam");
		cams.single_cam.AddComponent<Camera>();
		cams.vr_cam = new GameObject("vr_cam");
		cams.vr_cam.AddComponent<Camera>();
		cams.vr_cam.AddComponent<FPSMouseLook>();

		car_spawn spawn = new GameObject("car_spawn").AddComponent<car_spawn>();
		spawn.transform.position = new Vector3(323, 1.2f, -370);
		// car_spawn.Start, on the first Frame, uses the saved carnum as an index into this array,
		// so 0 is mastang and 2 is long car. It places a copy named like "long car(Clone)" at the
		// spawn point.
		spawn.cars = new GameObject[] { Car("mastang"), Car("suv"), Car("long car"), Car("white car"), Car("yellow cab") };

		// Both computer cars get the same three waypoints, each a sphere of radius 5 at height 1.
		Transform[] targets = { Trigger("next_target_1", 320, -200), Trigger("next_target_2", 150, -100), Trigger("next_target_3", 200, -390) };
		GameObject mgun = Bullet("mgun"), rocket = Bullet("rl_bullet");
		GameObject crash = Engine.Prefab(new GameObject("crash_effect"));
		Ai("mastang", 310, targets, mgun, rocket, crash);
		Ai("suv", 336, targets, mgun, rocket, crash);
		Trigger("cl_line", 323, -360);
		Trigger("cl_refresh", 150, -250);
		Trigger("position", 323, -355).gameObject.AddComponent<position_system>();
	}

	/// <summary>
	/// Body runs before Prefab, so Prefab's recursion also takes frontcol and rearcol out of the
	/// scene. The car stays at the origin; Instantiate moves the clone to the spawn point, and the
	/// parts move with it.
	/// </summary>
	static GameObject Car(string name)
	{
		GameObject car = new GameObject(name);
		car.tag = "my_car";
		car.AddComponent<Rigidbody>();
		car.AddComponent<LapCounter>();
		Art(car.AddComponent<VehicleParent>());
		car.AddComponent<apni_car>();
		Body(car);
		return Engine.Prefab(car);
	}

	/// <summary>
	/// Places the car first, because Part adds each offset to the car's current position. x 310 and
	/// 336 put the two cars 13 units to either side of the spawn's 323.
	/// </summary>
	static void Ai(string name, float x, Transform[] targets, GameObject mgun, GameObject rocket, GameObject crash)
	{
		GameObject car = new GameObject(name);
		car.transform.position = new Vector3(x, 1.2f, -385);
		car.AddComponent<Rigidbody>();
		car.AddComponent<NavMeshAgent>();
		ai_car ai = car.AddComponent<ai_car>();
		sample_agent agent = car.AddComponent<sample_agent>();
		car.AddComponent<starting_chawal>();
		ai.fire1 = mgun;
		ai.fire2 = rocket;
		// Offsets are (x, z) from the car. For mastang at x 310, spf1 at (-0.6, 2.5) lands at
		// (309.4, 1.2, -382.5).
		ai.spf1 = Part(car, "spf1", -0.6f, 2.5f);
		ai.spf2 = Part(car, "spf2", 0.6f, 2.5f);
		ai.spf3 = Part(car, "spf3", -0.8f, 1);
		ai.spf4 = Part(car, "spf4", 0.8f, 1);
		ai.bandooq1 = Part(car, "bandooq1", -0.6f, 2);
		ai.bandooq2 = Part(car, "bandooq2", 0.6f, 2);
		ai.bandooq3 = Part(car, "bandooq3", -0.8f, 0.5f);
		ai.bandooq4 = Part(car, "bandooq4", 0.8f, 0.5f);
		Part(car, "tyre", 1, 1.5f).AddComponent<ai_tyre>();
		Body(car);
		agent.crashEffectPrefab = crash;
		agent.target1 = targets[0];
		agent.target2 = targets[1];
		agent.target3 = targets[2];
	}

	static GameObject Bullet(string name)
	{
		GameObject bullet = new GameObject(name);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<AudioSource>();
		bullet.AddComponent<Collider>().radius = 0.1f;
		Art(bullet.AddComponent<bullet_sript>());
		return Engine.Prefab(bullet);
	}

	static void Body(GameObject car)
	{
		// Two spheres of radius 2, centred 2 units ahead and 2 behind, together cover z from -4 to
		// 4 about the car.
		Part(car, "frontcol", 0, 2).AddComponent<Collider>().radius = 2;
		Part(car, "rearcol", 0, -2).AddComponent<Collider>().radius = 2;
	}

	/// <summary>
	/// The parent is set before localPosition, because that setter adds the parent's position only
	/// when a parent exists. y is 0, so parts sit level with the car.
	/// </summary>
	static GameObject Part(GameObject car, string name, float x, float z)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = car.transform;
		part.transform.localPosition = new Vector3(x, 0, z);
		return part;
	}

	static Transform Trigger(string name, float x, float z)
	{
		GameObject trigger = new GameObject(name);
		trigger.transform.position = new Vector3(x, 1, z);
		trigger.AddComponent<Collider>().radius = 5;
		return trigger.transform;
	}

	/// <summary>
	/// Walks the public fields of T, the static type at the call, and matches field types exactly,
	/// so a Texture array is left alone. It returns the same script, so a call can wrap
	/// AddComponent.
	/// </summary>
	static T Art<T>(T script)
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture))
				f.SetValue(script, new Texture(f.Name, 256, 128));
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(script, new GUIStyle(f.Name));
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip(f.Name));
		return script;
	}
}
