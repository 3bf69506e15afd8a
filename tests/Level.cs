using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the smallest level its job needs on the Unity stand-in, and reads the game's
/// log from what Debug.Log printed.
/// </summary>
public abstract class Level : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Level()
	{
		PlayerLoop.Reset();
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static GameObject Make(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Gives each unset GameObject field of the component a hidden object named after the field,
	/// as the editor's wiring would.
	/// </summary>
	protected static T Wire<T>(T component) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(GameObject) && field.GetValue(component) == null)
				field.SetValue(component, Make(field.Name, false));
		return component;
	}

	/// <summary>The physics' OnTriggerEnter on the body as it enters the other object.</summary>
	protected static void Enter(Component body, GameObject other)
	{
		body.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
	}

	/// <summary>The physics' OnControllerColliderHit on the body as it touches the other object.</summary>
	protected static void Touch(Component body, GameObject other)
	{
		body.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>() });
	}

	/// <summary>Something the player can tap: a box collider at x, y.</summary>
	protected static GameObject Button(string name, float x, float y = 0)
	{
		GameObject o = Make(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<BoxCollider>();
		return o;
	}

	/// <summary>The camera tagged MainCamera, with the level's dialogs hidden.</summary>
	protected static GameDialogs MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		GameDialogs dialogs = camera.AddComponent<GameDialogs>();
		dialogs.success_dialog = Make("success", false);
		dialogs.gameover_dialog = Make("gameover", false);
		dialogs.timesup_dialog = Make("timesup", false);
		dialogs.pause_dialog = Make("paused", false);
		return dialogs;
	}

	protected static void Run(float seconds, float step = 0.1f)
	{
		for (int i = (int)Math.Round(seconds / step); i > 0; i--)
			PlayerLoop.Frame(step);
	}

	/// <summary>A frame in which the player taps the screen where the object stands.</summary>
	protected static void Tap(GameObject target)
	{
		Input.mousePosition = target.transform.position;
		Input.buttonsDown.Add(0);
		PlayerLoop.Frame(0.02f);
	}

	protected static void Press(KeyCode key, bool up = false)
	{
		(up ? Input.keysUp : Input.keysDown).Add(key);
		PlayerLoop.Frame(0.02f);
	}
}
