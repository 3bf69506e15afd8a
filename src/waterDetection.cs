/*
 * Puts out a particle fire by shrinking the maxSize of two EllipsoidParticleEmitter components.
 * Each particle that strikes flame takes 0.03 from both inner and outer; once both are at or below
 * zero, smoke shows, both joysticks are hidden and success opens the success dialog after three
 * seconds. Waterspry is a coroutine that takes 2 from each size every 0.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class waterDetection : MonoBehaviour {

	public GameObject flame;
	public GameObject inner;
	public GameObject outer;
	public GameObject smoke;
	public GameObject joystickMan;
	public GameObject joystickWater;
	/// <summary>
	/// Set once the fire is out so the end sequence and success run only once.
	/// </summary>
	bool extinguished;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}



	void OnParticleCollision(GameObject other)
	{
		
		Debug.Log("On Particle Collision calls: "+other.name); 


		// Only hits on flame shrink the fire; for example a maxSize of 1.5 needs about 50 such
		// hits.
		if (other == flame) {
			
			inner.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize = inner.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize - 0.03f;
			outer.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize = outer.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize - 0.03f;
			
		}


		// Checked on every particle collision, whatever was hit, until the fire is out once. The
		// test is <= 0 because repeated float subtraction can step past zero.
		if (!extinguished && outer.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize <= 0 && inner.gameObject.GetComponent ("EllipsoidParticleEmitter").particleEmitter.maxSize <= 0) {
			
			extinguished = true;
			smoke.SetActive(true);
			joystickMan.SetActive(false);
			joystickWater.SetActive(false);
			StartCoroutine("success");
			
		}	

		}


	IEnumerator Waterspry()
	{
		
		
		yield return new WaitForSeconds(0.7f);
		
		
		
		
		// Each pass subtracts 2 and the end check uses exact equality, so it passes only when the
		// sizes land on zero, for example from 4 after two passes.
		inner.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize = inner.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize - 2;
		outer.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize = outer.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize - 2;
		if (inner.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize == 0 && outer.gameObject.GetComponent("EllipsoidParticleEmitter").particleEmitter.maxSize==0) {
			
			smoke.SetActive(true);
			joystickMan.SetActive(false);
			joystickWater.SetActive(false);
			StartCoroutine("success");
			
		}

		// Restarts itself, so it keeps running every 0.7 seconds, even after success has started.
		StartCoroutine("Waterspry");	
		
		
		
	}

	IEnumerator wait()
	{
		
		yield return new WaitForSeconds(1f);

	}


	IEnumerator success()
	{
		
		
		
		yield return new WaitForSeconds(3f);
		
		
		// The camera is looked up by the object name "Main Camera", not by tag.
		GameObject.Find("Main Camera").GetComponent<GameDialogs>().Dia_Success();
		
		
		
		
		
	}



	
}
