/*
 * Loads the race level with chosen mode, car and VR prefs and plays it with wait, trigger, collide
 * and send commands, then checks the cameras, the computer cars' NavMeshAgents, spawned shots and
 * crash effects, and the player's HUD labels. Game.Load also resets VehicleParent's static race
 * state, so each load starts unstarted with no crashes counted.
 */
using UnityEngine;
using Xunit;

// Level 1, "MyProject": the player's car is spawned ahead, the computer cars "mastang" and "suv" sit
// behind it; the intro hands over and the race starts at 6 s, the grid slide ends at 7 s.
public class RaceTests
{
	static NavMeshAgent Agent(string car) { return Game.Find(car).GetComponent<NavMeshAgent>(); }

	// A shot or a rocket that physics found touching the car.
	static void Hit(string car, string shot, int times)
	{
		// The shot is created only when no object of that name exists, so repeated calls collide
		// the same object.
		if (Engine.scene.Find(go => go.name == shot) == null)
			new GameObject(shot);
		for (int i = 0; i < times; i++)
			Game.Run("collide " + car + " " + shot);
	}

	static void FramesUntil(string name)
	{
		// At most 60 frames, one second at the fixed frame length; if nothing appears the loop
		// simply ends.
		for (int i = 0; i < 60 && Game.Count(name) == 0; i++)
			Engine.Frame();
	}

	[Fact]
	public void TheChosenCarIsSpawnedAsTheTaggedPlayerCar()
	{
		Game.Load(1, 1, 2);
		Engine.Frame();
		Assert.Equal("long car(Clone)", GameObject.FindGameObjectWithTag("my_car").name);
		Assert.Equal(1, Game.Count("long car(Clone)"));
	}

	[Fact]
	public void VrModePicksTheCamera()
	{
		Game.Load(1);
		Assert.True(Game.Find("single_cam").activeSelf);
		Assert.False(Game.Find("vr_cam").activeSelf);
		Game.Load(1, 0, 0, 1);
		Assert.False(Game.Find("single_cam").activeSelf);
		Assert.True(Game.Find("vr_cam").activeSelf);
	}

	[Fact]
	public void IntroSweepsThenTweensToTheSecondCameraAndStartsTheRace()
	{
		Game.Load(1);
		Transform intro = Game.Find("intro_cam").transform;
		Assert.Equal(5, intro.position.y);
		// At 3.95 s the sweep is near x 336 and the race has not started; at 6 s the intro camera
		// is within half a unit of second_cam, pitched near 10 degrees.
		Game.Run("wait 3.95");
		Assert.InRange(intro.position.x, 336, 337);
		Assert.False(VehicleParent.shuru_karo);
		Game.Run("wait 2.05");
		Vector3 gap = intro.position - Game.Find("second_cam").transform.position;
		Assert.InRange(gap.magnitude, 0, 0.5f);
		Assert.InRange(intro.eulerAngles.x, 9.5f, 10);
		Assert.False(intro.gameObject.activeSelf);
		Assert.True(Game.Find("second_cam").activeSelf);
		Assert.True(VehicleParent.shuru_karo);
	}

	[Fact]
	public void CarsSlideToTheirGridXKeepingYAndZ()
	{
		Game.Load(1, 1, 1);
		Game.Run("wait 3.5");
		Assert.InRange(Game.Find("mastang").transform.position.x, 314, 314.3f);
		Game.Run("wait 3.6");
		Assert.Equal("(318.3, 1.2, -385)", Game.Find("mastang").transform.position.ToString());
		Assert.Equal("(328.1, 1.2, -370)", Game.Find("suv(Clone)").transform.position.ToString());
	}

	[Fact]
	public void ComputerCarsDriveOnlyOnceTheRaceStartsAndSwitchTargets()
	{
		Game.Load(1);
		// At 5.9 s the agent is still off; a second later it heads for next_target_1 with
		// acceleration near 12, which has reached 50 ten seconds on.
		Game.Run("wait 5.9");
		Assert.False(Agent("mastang").enabled);
		Game.Run("wait 1");
		NavMeshAgent agent = Agent("mastang");
		Assert.True(agent.enabled);
		Assert.Equal(Game.Find("next_target_1").transform.position.ToString(), agent.destination.ToString());
		Assert.InRange(agent.acceleration, 12, 12.5f);
		Game.Run("wait 10");
		Assert.Equal(50, agent.acceleration);
		Game.Run("trigger mastang next_target_2", "wait 0.1");
		Assert.Equal(Game.Find("next_target_2").transform.position.ToString(), agent.destination.ToString());
		Game.Run("trigger mastang next_target_3", "wait 0.1", "trigger mastang next_target_1", "wait 0.1");
		Assert.Equal(Game.Find("next_target_1").transform.position.ToString(), agent.destination.ToString());
	}

	[Fact]
	public void BumpsJerksFinishAndCrashStopTheComputerCar()
	{
		Game.Load(1);
		Game.Run("wait 7");
		NavMeshAgent agent = Agent("mastang");
		// A bump from mastang(Clone) quarters the speed: 3.5 / 4 = 0.875, one frame later 1.875,
		// and after 0.1 s the full 3.5 again.
		Game.Run("collide mastang \"mastang(Clone)\"");
		Assert.Equal(3.5f / 4, agent.speed);
		Engine.Frame();
		Assert.Equal(3.5f / 4 + 1, agent.speed);
		Game.Run("wait 0.1");
		Assert.Equal(3.5f, agent.speed);
		// A machine-gun or rocket hit turns the agent off for between 0.15 and 0.25 s; the rocket
		// also sets the body's upward velocity to 1.
		Hit("mastang", "mgun", 1);
		Game.Run("wait 0.15");
		Assert.False(agent.enabled);
		Game.Run("wait 0.1");
		Assert.True(agent.enabled);
		Hit("mastang", "rl_bullet", 1);
		Assert.Equal(1, Game.Find("mastang").rigidbody.velocity.y);
		Game.Run("wait 0.15");
		Assert.False(agent.enabled);
		Game.Run("wait 0.1");
		Assert.True(agent.enabled);
		// After gcomplete the agent drives on for at least 0.9 s and is off by 1.1 s, while suv
		// keeps driving.
		Game.Run("send mastang gcomplete", "wait 0.9");
		Assert.True(agent.enabled);
		Game.Run("wait 0.2");
		Assert.False(agent.enabled);
		Assert.True(Agent("suv").enabled);
		// A second crashh adds nothing: one crash_effect and VehicleParent.ccc at 1.
		Game.Run("send suv crashh", "send suv crashh", "wait 1");
		Assert.False(Agent("suv").enabled);
		Assert.Equal(1, Game.Count("crash_effect(Clone)"));
		Assert.Equal(1, VehicleParent.ccc);
	}

	[Fact]
	public void GunsShowOnlyInDeathRaceAndFireFromLapTwoRocketsFromLapThree()
	{
		Game.Load(1, 2);
		Assert.False(Game.Find("suv/bandooq1").activeSelf);
		Game.Load(1, 3);
		Assert.False(Game.Find("suv/bandooq4").activeSelf);
		Game.Load(1, 1, 1);
		Assert.True(Game.Find("suv/bandooq1").activeSelf);
		Game.Run("wait 7.1");
		Assert.Equal(0, Game.Count("mgun(Clone)"));
		// Nothing has fired at 7.1 s; one cl_line crossing brings two machine-gun shots within 0.2
		// s, and cl_refresh plus another cl_line brings two rockets.
		Game.Run("trigger suv cl_line", "wait 0.2");
		Assert.Equal(2, Game.Count("mgun(Clone)"));
		Assert.Equal(0, Game.Count("rl_bullet(Clone)"));
		Game.Run("trigger suv cl_refresh", "trigger suv cl_line");
		FramesUntil("rl_bullet(Clone)");
		Assert.Equal(2, Game.Count("rl_bullet(Clone)"));
		Game.Run("wait 1");
		Game.Find("suv(Clone)").SetActive(false);
		int shots = Game.Count("mgun(Clone)") + Game.Count("rl_bullet(Clone)");
		Game.Run("wait 1");
		Assert.Equal(shots, Game.Count("mgun(Clone)") + Game.Count("rl_bullet(Clone)"));
	}

	[Fact]
	public void HitsDrainTheComputerCarUntilItCrashesOnce()
	{
		Game.Load(1);
		// Two rockets and four machine-gun hits leave the car running; two more crash it, and a
		// later rocket adds no second effect or count.
		Hit("mastang", "rl_bullet", 2);
		Hit("mastang", "mgun", 4);
		Assert.Equal(0, Game.Count("crash_effect(Clone)"));
		Hit("mastang", "mgun", 2);
		Assert.Equal(1, Game.Count("crash_effect(Clone)"));
		Hit("mastang", "rl_bullet", 1);
		Game.Run("wait 0.1");
		Assert.Equal(1, Game.Count("crash_effect(Clone)"));
		Assert.Equal(1, VehicleParent.ccc);
		Assert.Equal(Game.Find("mastang").transform.position.ToString(), Game.Find("crash_effect(Clone)").transform.position.ToString());
	}

	[Fact]
	public void ComputerCarFinishingEndsThePlayersRace()
	{
		Game.Load(1, 1);
		Game.Run("wait 7");
		// Three rounds of cl_line, cl_line, cl_refresh are not yet a finish; the next cl_line is,
		// and the player sees YOU LOSE.
		for (int lap = 1; lap < 4; lap++)
			Game.Run("trigger mastang cl_line", "trigger mastang cl_line", "trigger mastang cl_refresh");
		Assert.False(Game.Shows("label YOU LOSE"));
		Game.Run("trigger mastang cl_line");
		Assert.True(Game.Shows("label YOU LOSE"));
		Game.Run("wait 1.1");
		Assert.False(Agent("mastang").enabled);
		Assert.True(Agent("suv").enabled);

		Game.Load(1, 3);
		// In mode 3 a single cl_line crossing already ends the race.
		Game.Run("wait 7", "trigger suv cl_line");
		Assert.True(Game.Shows("label YOU LOSE"));
	}

	[Fact]
	public void PlayerHudShowsPowerAndLaps()
	{
		Game.Load(1);
		Engine.Frame();
		// One machine-gun hit on the player's car leaves POWER at 0.48 and upward velocity 10000;
		// a rocket then takes 0.2 more, down to 0.28.
		Hit("\"mastang(Clone)\"", "mgun", 1);
		Assert.True(Game.Shows("label POWER 0.48"));
		Assert.Equal(10000, Game.Find("mastang(Clone)").rigidbody.velocity.y);
		Hit("\"mastang(Clone)\"", "rl_bullet", 1);
		Assert.True(Game.Shows("label POWER 0.28"));
		// Lap 2 takes two cl_line crossings; lap 3 then takes cl_refresh before one more.
		Game.Run("trigger \"mastang(Clone)\" cl_line", "trigger \"mastang(Clone)\" cl_line");
		Assert.True(Game.Shows("label LAP 2"));
		Game.Run("trigger \"mastang(Clone)\" cl_refresh", "trigger \"mastang(Clone)\" cl_line");
		Assert.True(Game.Shows("label LAP 3"));
	}

	[Fact]
	public void PositionCountsFrontsAndWrapsPastFiveSkippingTheCrashed()
	{
		Game.Load(1);
		Engine.Frame();
		Game.Run("trigger position mastang/frontcol", "trigger position mastang/rearcol");
		Game.Run("trigger position \"mastang(Clone)/frontcol\"");
		Assert.True(Game.Shows("label POSITION 2"));
		for (int i = 0; i < 3; i++)
			Game.Run("trigger position \"mastang(Clone)/frontcol\"");
		Assert.True(Game.Shows("label POSITION 5"));
		// The counts fit a position that goes back to 1 after 5: five passes from 5 run 1 to 5
		// again. With suv crashed it wraps after 4: four passes give 1 to 4, the next 1.
		for (int i = 0; i < 5; i++)
			Game.Run("trigger position \"mastang(Clone)/frontcol\"");
		Assert.True(Game.Shows("label POSITION 5"));
		Game.Run("send suv crashh");
		for (int i = 0; i < 4; i++)
			Game.Run("trigger position \"mastang(Clone)/frontcol\"");
		Assert.True(Game.Shows("label POSITION 4"));
		Game.Run("trigger position \"mastang(Clone)/frontcol\"");
		Assert.True(Game.Shows("label POSITION 1"));
	}

	[Fact]
	public void TyresSpinWithTheirCarsSpeed()
	{
		Game.Load(1);
		Hit("mastang", "rl_bullet", 1);
		Game.Run("wait 0.5");
		Assert.InRange(Game.Find("mastang/tyre").transform.eulerAngles.x, 49, 51);
	}

	[Fact]
	public void BulletsFlyForwardAndPlayTheirClips()
	{
		Game.Load(1, 1);
		Game.Run("wait 7", "trigger mastang cl_line");
		FramesUntil("mgun(Clone)");
		Engine.Frame();
		GameObject bullet = Game.Find("mgun(Clone)");
		Assert.InRange(bullet.rigidbody.velocity.z, 599, 600);
		Game.Run("send \"mgun(Clone)\" PlayShotSound", "send \"mgun(Clone)\" PlayImpactSound");
		Assert.Equal(1, Game.Logged("sound ShotSound"));
		Assert.Equal(1, Game.Logged("sound ImpactSound"));
	}

	[Fact]
	public void NewestFingerOwnsTheLookFiresAndCountsTaps()
	{
		Game.Load(1, 0, 0, 1);
		FPSMouseLook look = Game.Find("vr_cam").GetComponent<FPSMouseLook>();
		Game.Run("touch 1 Began 300 400 0 0");
		Assert.True(look.Fire_Btn && look.Fire_Btn_down);
		// The 60 px pull leaves pitch at 280, that is -80 degrees, short of the -120 that the 2
		// degrees per pixel seen below would give.
		Game.Run("touch 1 Moved 300 400 0 60");
		Assert.True(look.Fire_Btn && !look.Fire_Btn_down);
		Assert.Equal(280, look.transform.eulerAngles.x);
		Game.Run("touch 2 Began 900 400 0 -10");
		Assert.Equal(2, look.lastFingerId);
		Assert.Equal(2, look.tapCount);
		Assert.Equal(300, look.transform.eulerAngles.x);
		// Both fingers move, but only the newest, finger 2, turns the view: its -5 px adds 10
		// degrees, while finger 1's 20 px counts for nothing.
		Game.Run("touch 1 Moved 300 400 0 20 2 Moved 900 400 0 -5");
		Assert.Equal(2, look.lastFingerId);
		Assert.Equal(2, look.tapCount);
		Assert.Equal(310, look.transform.eulerAngles.x);
		Game.Run("touch 2 Ended 900 400 0 0");
		Assert.False(look.Fire_Btn);
		// A new finger 0.3 s after the last lift starts the tap count again at 1.
		Game.Run("wait 0.3", "touch 3 Began 900 400 0 0");
		Assert.Equal(1, look.tapCount);
		// With only MouseX the x delta alone turns: 10 px gives yaw 20 and pitch stays at 310.
		look.axes = RotationAxes.MouseX;
		Game.Run("touch 3 Moved 900 400 10 90");
		Assert.Equal(20, look.transform.eulerAngles.y);
		Assert.Equal(310, look.transform.eulerAngles.x);
	}
}
