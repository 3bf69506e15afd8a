/*
 * Runs one digging cycle on level 3. Joystick taps play the excavator's 1.5 s "Take 001" clip, and
 * the joystick sprite flips between reverse and forward. After howManyTimesPick picks, the dumper
 * is switched on and the camera follows it. howManyTimesPick is set after the first Run, so 2 is
 * the value in force for the cycle.
 */
using UnityEngine;
using Xunit;

public class excavatormovementTests : Level
{
	[Fact]
	public void JoystickTapsSwingTheExcavatorUntilThePicksAreDoneThenTheDumperTakesOver()
	{
		Application.loadedLevel = 3;
		GameDialogs dialogs = MainCamera();
		dialogs.gameObject.AddComponent<AudioListener>();
		VehicleController vehicles = dialogs.gameObject.AddComponent<VehicleController>();
		CameraFollow follow = dialogs.gameObject.AddComponent<CameraFollow>();
		GameObject excavator = Make("excavator");
		excavator.AddComponent<Animation>()["Take 001"].length = 1.5f;
		excavatormovement digging = Wire(excavator.AddComponent<excavatormovement>());
		digging.hcamera = dialogs.GetComponent<Camera>();
		digging.joystick = Button("joystick", 5);
		digging.joystick.AddComponent<SpriteRenderer>();
		digging.joyForward = new Sprite();
		digging.joyReverse = new Sprite();
		vehicles.exc = new[] { excavator };
		vehicles.dumper = Make("dumper");
		vehicles.dumper.AddComponent<Rigidbody>().isKinematic = true;
		vehicles.dumper.AddComponent<CarController>().enabled = false;
		vehicles.dumper.AddComponent<Rotation>().enabled = false;
		follow.dumper = vehicles.dumper.transform;
		Run(0.1f);
		digging.howManyTimesPick = 2;

		Tap(digging.joystick);
		// Two quick taps leave the clip playing with the reverse sprite shown.
		Tap(digging.joystick);
		Assert.True(excavator.animation.IsPlaying("Take 001"));
		Assert.Same(digging.joyReverse, digging.joystick.GetComponent<SpriteRenderer>().sprite);
		Run(0.5f);
		Assert.True(digging.excavatorinsand.activeSelf);
		Assert.NotEqual(0, digging.excavatorbody.transform.rotation.y);
		// At 1.5 s the clip has run its length: the fill-again prompt shows, the sprite is forward
		// again, and the dumper arrow is still hidden.
		Run(1);
		Assert.True(digging.fillAgainTextMesh.activeSelf);
		Assert.Same(digging.joyForward, digging.joystick.GetComponent<SpriteRenderer>().sprite);
		Assert.False(digging.dumperArrow.activeSelf);

		Tap(digging.joystick);
		Assert.False(digging.fillAgainTextMesh.activeSelf);
		// The next pick runs past 1.5 s and completes the count. It hides the joystick and hands
		// control to the dumper.
		Run(1.6f);
		Assert.True(digging.dumperArrow.activeSelf);
		Assert.False(digging.joystick.activeSelf);
		Assert.True(vehicles.dumper.GetComponent<CarController>().enabled);
		Assert.False(vehicles.dumper.rigidbody.isKinematic);
		Assert.Same(vehicles.dumper.transform, follow.target);
	}
}
