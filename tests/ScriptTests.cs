/*
 * Checks several small behaviour scripts one at a time. Each test builds only the objects its
 * script needs, lets time pass with Run, and then asserts on the resulting state. Both walking
 * thieves share one scenario, and a lambda attaches the script under test, so the two are held to
 * the same timing. The other tests cover an enemy's approach speed, an arrow's heading, scaling of
 * an 800 by 480 layout, a collision name filter, the mission panel swap and water putting out a
 * fire.
 */
using System;
using UnityEngine;
using Xunit;

public class ScriptTests : Level
{
	/// <summary>
	/// The door is 10 units away and the walker must be at x = 5 after one second, so it moves at 5
	/// units a second and arrives after two. Only then may the car's disabled CharterScript and
	/// TrafficCollision be switched on.
	/// </summary>
	static void WalksToTheCarThenTheCarDrivesOff(Action<GameObject, Transform> walkTo)
	{
		GameObject car = Make("thief car");
		car.tag = "Tthiefcar1";
		car.AddComponent<CharterScript>().enabled = false;
		car.AddComponent<TrafficCollision>().enabled = false;
		GameObject walker = Make("thief");
		walker.AddComponent<Animation>();
		GameObject target = Make("car door");
		target.transform.position = new Vector3(10, 0, 0);
		walkTo(walker, target.transform);

		Run(1);
		Assert.Equal(5, walker.transform.position.x, 3);
		Assert.True(walker.activeSelf);
		Assert.False(car.GetComponent<CharterScript>().enabled);
		Run(1);
		// By two seconds the walker has arrived and is deactivated, and both car components are
		// enabled together.
		Assert.False(walker.activeSelf);
		Assert.True(car.GetComponent<CharterScript>().enabled && car.GetComponent<TrafficCollision>().enabled);
	}

	[Fact]
	public void TheGangsterWalksToTheCarThenTheCarDrivesOff()
	{
		WalksToTheCarThenTheCarDrivesOff((walker, target) => walker.AddComponent<ThiefScript_totalgangster>().Target = target);
	}

	[Fact]
	public void TheBadGuyWalksToTheCarThenTheCarDrivesOff()
	{
		WalksToTheCarThenTheCarDrivesOff((walker, target) => walker.AddComponent<badguythiefwalk>().Target = target);
	}

	[Fact]
	public void EnemyClosesInAtOneUnitASecond()
	{
		enem enemy = Make("enemy").AddComponent<enem>();
		enemy.Target = Make("player").transform;
		enemy.Target.position = new Vector3(0, 0, 10);
		Run(3);
		// The player is 10 units ahead on z, so z = 3 after three seconds means the enemy closes
		// at one unit a second and has not arrived yet.
		Assert.Equal(3, enemy.transform.position.z, 3);
	}

	[Fact]
	public void TheArrowFacesItsTarget()
	{
		TargetPod7 pointer = Make("arrow").AddComponent<TargetPod7>();
		pointer.arrowTarget = Make("spot");
		pointer.arrowTarget.transform.position = new Vector3(10, 0, 10);
		Run(0.1f);
		Vector3 facing = pointer.transform.rotation * Vector3.forward;
		// The target at (10, 0, 10) lies halfway between x and z, so forward must be (1, 0, 1)
		// normalised, about 0.707 on each of the two axes. Unity's Vector3 == compares
		// approximately.
		Assert.True(facing == new Vector3(1, 0, 1) / (float)Math.Sqrt(2));
	}

	[Fact]
	public void UtilsMapsThe800By480LayoutToTheScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// The scale factors are 1280 / 800 = 1.6 and 720 / 480 = 1.5, giving 400 × 1.6 = 640 and
		// 240 × 1.5 = 360. The perc calls scale 200 and 120 by the same factors to 320 and 180.
		Assert.Equal(640, Utils.getX(400));
		Assert.Equal(360, Utils.getY(240));
		Assert.Equal(320, Utils.percX(200));
		Assert.Equal(180, Utils.percY(120));
	}

	[Fact]
	public void OnlyAHitByTheSchoolBoyIsLogged()
	{
		CollisionDetection van = Make("van").AddComponent<CollisionDetection>();
		// Only the exact name counts: the "(Clone)" suffix keeps the first object out of the log.
		Touch(van, Make("schoolBoy(Clone)"));
		Assert.Equal("", log.ToString());
		Touch(van, Make("schoolBoy"));
		Assert.Equal("schoolBoy", log.ToString().Trim());
	}

	[Fact]
	public void TheMissionPanelReplacesTheControlsAndTheTimer()
	{
		GameDialogs dialogs = MainCamera();
		dialogs.enabled = false;
		TimeController timer = dialogs.gameObject.AddComponent<TimeController>();
		timer.cam = dialogs.GetComponent<Camera>();
		timer.timeTM = Make("time").AddComponent<TextMesh>();
		spritRender panel = Wire(Make("panel").AddComponent<spritRender>());
		panel.controls.SetActive(true);

		// The controls are still up at 0.1 s and gone by 0.2 s, so the panel swap comes after a
		// short delay.
		Run(0.1f);
		Assert.True(panel.controls.activeSelf);
		Run(0.1f);
		Assert.False(panel.controls.activeSelf);
		Assert.True(panel.missions.activeSelf);
		Assert.False(timer.enabled);
		Assert.True(dialogs.enabled);
	}

	[Fact]
	public void WaterOnTheFlameShrinksItUntilItIsOut()
	{
		GameDialogs dialogs = MainCamera();
		waterDetection water = Wire(Make("water").AddComponent<waterDetection>());
		water.inner.AddComponent<EllipsoidParticleEmitter>().maxSize = 0.05f;
		water.outer.AddComponent<EllipsoidParticleEmitter>().maxSize = 0.02f;
		water.joystickMan.SetActive(true);
		water.joystickWater.SetActive(true);

		// Smoke reaching the water leaves the inner emitter's size unchanged; only the flame
		// counts.
		water.gameObject.SendMessage("OnParticleCollision", water.smoke);
		Assert.Equal(0.05f, water.inner.GetComponent<ParticleEmitter>().maxSize);
		water.gameObject.SendMessage("OnParticleCollision", water.flame);
		// The first flame hit shrinks the inner size from 0.05 to 0.02 and hides the smoke. The
		// second hit brings the smoke back and takes away both joysticks.
		Assert.Equal(0.02f, water.inner.GetComponent<ParticleEmitter>().maxSize, 4);
		Assert.False(water.smoke.activeSelf);
		water.gameObject.SendMessage("OnParticleCollision", water.flame);
		Assert.True(water.smoke.activeSelf);
		Assert.False(water.joystickMan.activeSelf || water.joystickWater.activeSelf);
		// Success shows between 2.9 and 3.1 s after the fire is out.
		Run(2.9f);
		Assert.False(dialogs.success_dialog.activeSelf);
		Run(0.2f);
		Assert.True(dialogs.success_dialog.activeSelf);

		dialogs.success_dialog.SetActive(false);
		// A further flame hit after success must not raise the dialog again.
		water.gameObject.SendMessage("OnParticleCollision", water.flame);
		Run(3.1f);
		Assert.False(dialogs.success_dialog.activeSelf);
	}
}
