/*
 * Exercises TimeController, the level timer placed beside GameDialogs on the main camera. Timer
 * wires its camera and a TextMesh for the readout. The tests check the countdown, pause handling,
 * and the crane and digger taps. The static flags isGamePaused and levelCompl are set and read
 * directly on the class.
 */
using UnityEngine;
using Xunit;

public class TimeControllerTests : Level
{
	static TimeController Timer(GameDialogs dialogs)
	{
		TimeController timer = dialogs.gameObject.AddComponent<TimeController>();
		timer.cam = dialogs.GetComponent<Camera>();
		timer.timeTM = Make("time").AddComponent<TextMesh>();
		return timer;
	}

	[Fact]
	public void CountdownShowsTimeLeftAndTimesUpOnceButNotWhilePaused()
	{
		Application.loadedLevel = 3;
		GameDialogs dialogs = MainCamera();
		TimeController timer = Timer(dialogs);
		Run(10, 1);
		// Level 3 allows 150 s: after 10 s the readout shows 150 − 10 = 140 over the 150 total.
		Assert.Equal("140/150", timer.timeTM.text);
		TimeController.isGamePaused = true;
		// Five paused seconds leave the readout unchanged.
		Run(5, 1);
		Assert.Equal("140/150", timer.timeTM.text);
		TimeController.isGamePaused = false;
		Run(140, 1);
		Assert.False(dialogs.timesup_dialog.activeSelf);
		// After 150 unpaused seconds the dialog is still hidden; one more second shows it and sets
		// timeScale to 0.
		Run(1, 1);
		Assert.True(dialogs.timesup_dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		dialogs.timesup_dialog.SetActive(false);
		Time.timeScale = 1;
		// Once dismissed and with time restarted, the dialog does not come back.
		Run(2, 1);
		Assert.False(dialogs.timesup_dialog.activeSelf);
	}

	[Fact]
	public void PauseTapPausesAndTheBackKeyShowsThePauseDialogOnAndroidOnly()
	{
		GameDialogs dialogs = MainCamera();
		TimeController timer = Wire(Timer(dialogs));
		timer.buttonPaused = Button("pause button", 5);
		Run(0.1f);

		Tap(timer.buttonPaused);
		Assert.True(dialogs.pause_dialog.activeSelf);
		Assert.True(TimeController.isGamePaused);
		Assert.Equal(0, Time.timeScale);

		// Escape opens the pause dialog only on Android.
		Press(KeyCode.Escape, true);
		Assert.False(timer.pause_dialog.activeSelf);
		Application.platform = RuntimePlatform.Android;
		Press(KeyCode.Escape, true);
		Assert.True(timer.pause_dialog.activeSelf);
	}

	[Fact]
	public void TapsFixTheCraneAndTakeTheFigureOnFoot()
	{
		GameDialogs dialogs = MainCamera();
		CameraFollow follow = dialogs.gameObject.AddComponent<CameraFollow>();
		TimeController timer = Wire(Timer(dialogs));
		timer.fixCrane = Button("fix", 5);
		timer.fixAnim.AddComponent<Animation>().clip = "fix";
		timer.roof.AddComponent<Rigidbody>().useGravity = false;
		timer.roof.transform.parent = timer.mycrane.transform;
		GameObject digger = Button("digger", 10);
		digger.tag = "digger";
		timer.diggerIcon.SetActive(true);
		follow.pizzaboy = timer.pizzaboy.transform;
		Run(0.1f);

		Tap(timer.fixCrane);
		Assert.True(timer.fixAnim.animation.IsPlaying("fix"));
		Assert.False(timer.fixCrane.activeSelf);
		// levelCompl flips between 1.9 and 2.1 s after the tap, when the roof is unparented from
		// the crane and given gravity.
		Run(1.9f);
		Assert.False(TimeController.levelCompl);
		Run(0.2f);
		Assert.True(timer.roof.rigidbody.useGravity);
		Assert.Null(timer.roof.transform.parent);
		Assert.True(TimeController.levelCompl);

		// The digger tap swaps the icon for the figure on foot and its controls, and points the
		// camera at the figure.
		Tap(digger);
		Assert.False(timer.diggerIcon.activeSelf);
		Assert.True(timer.pizzaboy.activeSelf && timer.controls.activeSelf);
		Assert.Same(timer.pizzaboy.transform, follow.target);
	}
}
