/*
 * Drives a scoop cycle from taps on joystick, found by raycasting from hcamera. Each accepted tap
 * flips status, plays "Take 001", counts a pick and starts SwitchVehicle for the clip's length,
 * and isJoyStickPressed blocks taps until that coroutine ends. While status is true, Update swings
 * excavatorbody out and then back. Once Counter reaches howManyTimesPick, control passes to the
 * dumper through the main camera's VehicleController; otherwise the fill-again text reappears.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {
	public GameObject dumperArrow;
    private bool status;
    private bool isjoystickup;
    private float yamount;
    private RaycastHit hit;
    private RaycastHit hit2;
    public Camera hcamera;
  private  Ray ray;
   public GameObject excavatorinsand;
   public GameObject sandindumper;
   public GameObject excavatorbody;
   public GameObject joystick; 
   public GameObject sandpar;
   public Sprite joyForward;
   public Sprite joyReverse;
   public GameObject fillAgainTextMesh;
   private Vector3 fillAgainTextMeshPos;
   public int howManyTimesPick;
	int[] pictimeCal={0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
	int Counter;
	bool dumped=false;
	bool isJoyStickPressed=false;
	// Use this for initialization
	void Start () {
		if (sandpar) {
			sandpar.SetActive(false);
		}
		// Scenes 0 to 2 read 0 and later listed scenes read 1; with 1, the first tap already ends
		// the cycle in SwitchVehicle.
		howManyTimesPick=pictimeCal[Application.loadedLevel];
		fillAgainTextMeshPos=fillAgainTextMesh.transform.localPosition;
		yamount=0.0f;
		isjoystickup =true;
		dumped=false;
	} 
	
	// Update is called once per frame
	void Update () {

        if(status==true && yamount<=0.7f)
        {
            excavatorinsand.SetActive(true);
            // At 0.005 per frame, yamount passes 0.69 after about 139 frames. Each frame rotates
            // by the current yamount, so the swing speeds up.
            yamount+=0.005f;
			if (yamount>0.69)
			{
				// Counter > 1 skips the first pick, and dumped keeps the pile from growing by 0.5
				// more than once per cycle.
				if (Counter>1 && !dumped)
				{
					sandindumper.transform.localScale=new Vector3(sandindumper.transform.localScale.x,sandindumper.transform.localScale.y+0.5f,sandindumper.transform.localScale.z);
					dumped=true;
				}
				Debug.Log(yamount);
				status=false;
				excavatorinsand.SetActive(false);
				sandindumper.SetActive(true);
			}
            excavatorbody.transform.Rotate(0,yamount,0);

        }  
        // This also runs in the frame status turns false; the return rotation shrinks with yamount
        // until yamount drops below 0.
        if(status==false && yamount>=0)
        {

            yamount-=0.005f;
            excavatorbody.transform.Rotate(0,-yamount,0);
        }
        ray = hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
        	if (Input.GetMouseButtonDown(0))
        	{
				if (hit.collider.gameObject==joystick)
				{
					if (!isJoyStickPressed)
					{
						fillAgainTextMesh.transform.localPosition=fillAgainTextMeshPos;
						fillAgainTextMesh.SetActive(false);


						Debug.Log("new "+hit.collider.gameObject.name);
						status=!status;
						hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
						isjoystickup=!isjoystickup;
						isJoyStickPressed =true;
						
						
						animation.Play("Take 001");
						Counter++;
						StartCoroutine("SwitchVehicle",animation["Take 001"].length);
					}
				}
			}
        
        }



	}
	IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);
		isJoyStickPressed=false;
		joystick.GetComponent<SpriteRenderer>().sprite=joyForward;
		if (Counter==howManyTimesPick)
		{
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			dumped=true;
		}
		else
		{
			fillAgainTextMesh.SetActive(true);
			dumped=false;
		}
	}

}
