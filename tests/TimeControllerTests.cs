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
		Assert.Equal("140/150", timer.timeTM.text);
		TimeController.isGamePaused = true;
		Run(5, 1);
		Assert.Equal("140/150", timer.timeTM.text);
		TimeController.isGamePaused = false;
		Run(140, 1);
		Assert.False(dialogs.timesup_dialog.activeSelf);
		Run(1, 1);
		Assert.True(dialogs.timesup_dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		dialogs.timesup_dialog.SetActive(false);
		Time.timeScale = 1;
		Run(2, 1);
		Assert.False(dialogs.timesup_dialog.activeSelf);
	}
}
