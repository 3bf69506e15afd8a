using UnityEngine;
using Xunit;

public class targetDetectionTests : Level
{
	static targetDetection PoliceCar()
	{
		GameObject car = Make("police car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		targetDetection police = Wire(car.AddComponent<targetDetection>());
		police.Targetthiefcar1 = police.thiefCar.transform;
		police.life = new GameObject[4];
		for (int i = 0; i < 4; i++)
			police.life[i] = Make("life" + i);
		return police;
	}

	[Fact]
	public void ReachingTheDestinationPlaysTheIntroThenHandsPlayBack()
	{
		Application.loadedLevel = 6;
		targetDetection police = PoliceCar();
		police.map.SetActive(true);
		police.controls.SetActive(true);
		police.destination.SetActive(true);
		Run(0.1f);

		Enter(police, police.destination);
		Assert.True(police.GetComponent<Rigidbody>().isKinematic);
		Assert.False(police.map.activeSelf || police.controls.activeSelf);
		Assert.True(police.policeMan.activeSelf && police.thief.activeSelf && police.anotherThief.activeSelf);
		Run(4.6f);
		Assert.False(police.policeMan.activeSelf || police.thief.activeSelf || police.anotherThief.activeSelf);
		Assert.True(police.map.activeSelf && police.controls.activeSelf && police.destination3.activeSelf && police.sphereDest3.activeSelf);
		Assert.False(police.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, targetDetection.count);
	}
}
