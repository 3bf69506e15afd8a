/*
 * Checks VehicleController on a main camera, with the vehicle list in exc. Vehicles saves choice 1
 * before building. Vehicle makes either a driven vehicle or a parked one with a kinematic body and
 * its CarController and Rotation off.
 */
using UnityEngine;
using Xunit;

public class VehicleControllerTests : Level
{
	static GameObject Vehicle(string name, bool driven)
	{
		GameObject vehicle = Make(name);
		vehicle.AddComponent<Rigidbody>().isKinematic = !driven;
		vehicle.AddComponent<CarController>().enabled = driven;
		vehicle.GetComponent<CarController>().enginePower = 10;
		vehicle.AddComponent<Rotation>().enabled = driven;
		return vehicle;
	}

	static VehicleController Vehicles(params GameObject[] exc)
	{
		PlayerPrefs.SetInt("choice", 1);
		GameObject camera = Make("Main Camera");
		camera.AddComponent<AudioListener>();
		VehicleController vehicles = camera.AddComponent<VehicleController>();
		vehicles.exc = exc;
		return vehicles;
	}

	[Fact]
	public void StartShowsOnlyTheChosenVehicle()
	{
		VehicleController vehicles = Vehicles(Make("excavator1"), Make("excavator2", false), Make("crane"));
		Run(0.1f);
		// Choice 1 selects exc[1]; the other vehicles are hidden.
		Assert.False(vehicles.exc[0].activeSelf);
		Assert.True(vehicles.exc[1].activeSelf);
		Assert.False(vehicles.exc[2].activeSelf);
	}

	[Fact]
	public void ChangeCarHandsControlToTheDumperAndTheBrakesStopIt()
	{
		VehicleController vehicles = Vehicles(Vehicle("excavator1", true), Vehicle("excavator2", true));
		vehicles.excavator1 = vehicles.exc[0];
		vehicles.dumper = Vehicle("dumper", false);
		Run(0.1f);
		vehicles.dumper.GetComponent<CarController>().enginePower = 25;

		// ChangeCar moves control from excavator1 to the dumper. Its driving parts go off on the
		// excavator, while the dumper gets Rotation on and a non-kinematic body.
		vehicles.ChangeCar();
		Assert.False(vehicles.exc[0].GetComponent<CarController>().enabled);
		Assert.False(vehicles.exc[0].GetComponent<Rotation>().enabled);
		Assert.True(vehicles.dumper.GetComponent<Rotation>().enabled);
		Assert.False(vehicles.dumper.rigidbody.isKinematic);
		Input.axes["Vertical"] = 1;
		Run(1);
		// With full Vertical input the dumper covers 10 units in one second.
		Assert.Equal(10, vehicles.dumper.transform.position.z, 3);

		// With the brakes on, it stays at z = 10 through the next second.
		vehicles.ApplyBreaks(true);
		Run(1);
		Assert.Equal(10, vehicles.dumper.transform.position.z, 3);
	}
}
