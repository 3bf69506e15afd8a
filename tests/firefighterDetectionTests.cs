/*
 * Covers the officer on foot. Officer builds him with a door button, hidden at first, and a dummy
 * object for him to touch. Contacts move him through the steps: the first touch sends him to
 * destination1, tapping the door button arms the next touch to put him in the police car, and
 * touching the bad guy arrests him.
 */
using UnityEngine;
using Xunit;

public class firefighterDetectionTests : Level
{
	static firefighterDetection Officer()
	{
		GameObject officer = Make("officer");
		officer.AddComponent<Animation>();
		officer.AddComponent<Rigidbody>();
		firefighterDetection detection = officer.AddComponent<firefighterDetection>();
		detection.doorButton = Button("doorButton", 5);
		detection.doorButton.SetActive(false);
		detection.dummy = Button("dummy", 20);
		return Wire(detection);
	}

	[Fact]
	public void TappingTheDoorButtonLetsTheNextContactTakeTheOfficerIntoTheCar()
	{
		Application.loadedLevel = 3;
		CameraFollow follow = MainCamera().gameObject.AddComponent<CameraFollow>();
		firefighterDetection officer = Officer();
		follow.vehicle = officer.policeCar.transform;
		officer.destination1.transform.position = new Vector3(18, 0, 3);
		officer.joystick.SetActive(true);
		Run(0.1f);

		Touch(officer, officer.dummy);
		// The first contact puts him exactly at destination1, shows the door button and plays his
		// idle clip.
		Assert.True(officer.transform.position == new Vector3(18, 0, 3));
		Assert.True(officer.doorButton.activeSelf);
		Assert.True(officer.animation.IsPlaying("OfficerIdle"));
		// Without the door tap, a second contact does not bring the car.
		Touch(officer, officer.dummy);
		Assert.False(officer.policeCar.activeSelf);

		Tap(officer.doorButton);
		Touch(officer, officer.dummy);
		Assert.True(officer.policeCar.activeSelf && officer.carControls.activeSelf && officer.destination2.activeSelf);
		Assert.False(officer.joystick.activeSelf || officer.doorButton.activeSelf || officer.dummy.activeSelf);
		Run(0.1f);
		// The camera switches to the car one frame later.
		Assert.Same(officer.policeCar.transform, follow.target);
	}

	[Fact]
	public void CatchingTheBadGuyShowsSuccessTwoAndAHalfSecondsLater()
	{
		GameDialogs dialogs = MainCamera();
		firefighterDetection officer = Officer();
		officer.badGuy.SetActive(true);
		officer.badGuy.AddComponent<Animation>();
		officer.badGuy.AddComponent<CharterScript>();
		officer.joystick1.SetActive(true);
		Run(0.1f);

		Touch(officer, officer.badGuy);
		Assert.False(officer.joystick1.activeSelf);
		Assert.True(officer.badGuy.animation.IsPlaying("Take 0011"));
		Assert.False(officer.badGuy.GetComponent<CharterScript>().enabled);
		Assert.True(officer.GetComponent<Rigidbody>().isKinematic);
		// Success appears between 2.4 and 2.6 s after the catch.
		Run(2.4f);
		Assert.False(dialogs.success_dialog.activeSelf);
		Run(0.2f);
		Assert.True(dialogs.success_dialog.activeSelf);
	}
}
