/*
 * Tests targetDetection, the police car's collision handler. PoliceCar adds a body and audio
 * source, wires the scene objects, points Targetthiefcar1 at the first thief car and gives it four
 * life icons. Each test switches on the objects it will hit. It then checks what each contact
 * shows or hides, when the dialogs appear, and the static count afterwards.
 */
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
		police.explosion.SetActive(true);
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

		// Reaching the destination freezes the car and hides the map and controls while the intro
		// figures show. By 4.6 s the figures are gone and play resumes toward destination3.
		Enter(police, police.destination);
		Assert.True(police.GetComponent<Rigidbody>().isKinematic);
		Assert.False(police.map.activeSelf || police.controls.activeSelf);
		Assert.True(police.policeMan.activeSelf && police.thief.activeSelf && police.anotherThief.activeSelf);
		Run(4.6f);
		Assert.False(police.policeMan.activeSelf || police.thief.activeSelf || police.anotherThief.activeSelf);
		Assert.True(police.map.activeSelf && police.controls.activeSelf && police.destination3.activeSelf && police.sphereDest3.activeSelf);
		Assert.False(police.GetComponent<Rigidbody>().isKinematic);
		// count is static and reads 0 after the intro.
		Assert.Equal(0, targetDetection.count);
	}

	[Fact]
	public void EveryTenthBumpCostsALifeATrafficCarFailsTheMissionAndTheFortiethBumpEndsTheGame()
	{
		GameDialogs dialogs = MainCamera();
		targetDetection police = PoliceCar();
		police.trafic_car1.SetActive(true);
		GameObject wall = Make("wall");
		Run(0.1f);

		// Life icons go from the top down: bumps 10, 20, 30 and 40 hide life[3] through life[0].
		// Nine wall bumps leave all four lit.
		for (int i = 0; i < 9; i++)
			Enter(police, wall);
		Assert.True(police.life[3].activeSelf);
		// The tenth bump is a traffic car. It costs life[3] and also fails the mission, showing
		// game over within 1.1 s.
		Enter(police, police.trafic_car1);
		Assert.False(police.life[3].activeSelf);
		Assert.True(police.life[2].activeSelf);
		Assert.False(dialogs.gameover_dialog.activeSelf);
		Run(1.1f);
		Assert.True(dialogs.gameover_dialog.activeSelf);

		dialogs.gameover_dialog.SetActive(false);
		// 29 more wall bumps bring the total to 39 with life[0] still lit. The fortieth removes it
		// and shows game over at once.
		for (int i = 0; i < 29; i++)
			Enter(police, wall);
		Assert.True(police.life[0].activeSelf);
		Assert.False(dialogs.gameover_dialog.activeSelf);
		Enter(police, wall);
		Assert.False(police.life[0].activeSelf);
		Assert.True(dialogs.gameover_dialog.activeSelf);
	}

	[Fact]
	public void InLevel3TheThiefCarBurnsHitByHitAndExplodesAtTheFourth()
	{
		Application.loadedLevel = 3;
		GameDialogs dialogs = MainCamera();
		targetDetection police = PoliceCar();
		police.thiefCar.SetActive(true);
		police.thiefCar.AddComponent<CharterScript>();
		police.sphereDest2.SetActive(true);
		Run(0.1f);

		Enter(police, police.thiefCar);
		Assert.True(police.fluffysmokelarge.activeSelf);
		Assert.False(police.fluffysmoke.activeSelf);
		// A second contact straight after the first, without moving apart, advances nothing.
		Enter(police, police.thiefCar);
		Assert.False(police.Detailedsmoke.activeSelf);
		foreach (GameObject stage in new[] { police.Detailedsmoke, police.smallExplosion })
		{
			// Before each later hit the car is moved 10 units away for 0.1 s. Counting the first
			// hit, the second and third counted hits show Detailedsmoke and then smallExplosion.
			police.transform.position = new Vector3(10, 0, 0);
			Run(0.1f);
			police.transform.position = Vector3.zero;
			Enter(police, police.thiefCar);
			Assert.True(stage.activeSelf);
		}
		Assert.False(police.largeflames.activeSelf);
		police.transform.position = new Vector3(10, 0, 0);
		Run(0.1f);
		Enter(police, police.thiefCar);
		// The fourth counted hit spawns an explosion clone and hides the car and sphereDest2. It
		// also stops the car's CharterScript and freezes the police car; success follows within
		// 1.1 s.
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.False(police.thiefCar.activeSelf || police.sphereDest2.activeSelf);
		Assert.False(police.thiefCar.GetComponent<CharterScript>().enabled);
		Assert.True(police.GetComponent<Rigidbody>().isKinematic);
		Run(1.1f);
		Assert.True(dialogs.success_dialog.activeSelf);
	}

	[Fact]
	public void TheSecondThiefCarExplodesAtItsFirstHitAndWinsOnce()
	{
		GameDialogs dialogs = MainCamera();
		targetDetection police = PoliceCar();
		police.thiefCar2.SetActive(true);
		police.thiefCar2.AddComponent<CharterScript>();
		Run(0.1f);

		Enter(police, police.thiefCar2);
		// thiefCar2 explodes on its very first hit.
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.True(police.smallExplosion1.activeSelf && police.smoke1.activeSelf);
		Assert.False(police.thiefCar2.GetComponent<CharterScript>().enabled);
		Run(1.1f);
		Assert.True(dialogs.success_dialog.activeSelf);
		dialogs.success_dialog.SetActive(false);
		// A later contact does not raise success again.
		Enter(police, police.thiefCar2);
		Run(1.1f);
		Assert.False(dialogs.success_dialog.activeSelf);
		// A UnityEngine.Object converts to false once destroyed. The car still exists 2.2 s after
		// the first hit and is gone by 2.7 s.
		Assert.True(police.thiefCar2);
		Run(0.5f);
		Assert.False(police.thiefCar2);
	}

	[Fact]
	public void CatchingTheBadGuyStopsHimAndSucceeds()
	{
		GameDialogs dialogs = MainCamera();
		targetDetection police = PoliceCar();
		police.badGuy.SetActive(true);
		police.badGuy.AddComponent<Animation>();
		police.badGuy.AddComponent<CharterScript>();
		Run(0.1f);

		Enter(police, police.badGuy);
		// The catch plays his "Take 0011" clip, stops his CharterScript and freezes the car;
		// success shows within 1.1 s.
		Assert.True(police.badGuy.animation.IsPlaying("Take 0011"));
		Assert.False(police.badGuy.GetComponent<CharterScript>().enabled);
		Assert.True(police.GetComponent<Rigidbody>().isKinematic);
		Run(1.1f);
		Assert.True(dialogs.success_dialog.activeSelf);
	}
}
