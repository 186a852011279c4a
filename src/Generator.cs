/*
 * Works like BatteryPack but without a countdown: each TimedTriggerZone that enters raises
 * powerLevel for good. L1, L2 and L3 switch on at levels 2, 4 and 6 and are never switched off
 * here. At 6 the level is raised to 7, thisIsOn is set, the pickup collider is disabled and
 * TurnOnAll runs every frame. That includes any Battery-tagged pack, which then stays at full
 * power.
 */
using UnityEngine;

public class Generator : MonoBehaviour
{
	public GameObject[] arr;
	public bool _______________;
	public int powerLevel;
	public bool thisIsOn;
	public GameObject L1, L2, L3;
    public int bulletLayerMask;
    public int lightLayerMask;


    void Awake()
    {
        bulletLayerMask = LayerMask.NameToLayer("LightBullet");
        lightLayerMask = LayerMask.NameToLayer("Light");
        TurnOffAll();
        thisIsOn = false;
		powerLevel = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(powerLevel >= 6)
        {
			TurnOnAll();
            // GenForElev waits for level 7, so six pickups are enough: a level of 6 becomes 7 on
            // the same frame.
            powerLevel = 7;
            thisIsOn = true;
        }

        if (powerLevel >= 2) {
            L1.SetActive(true);
        }

        if (powerLevel >= 4) {
            L2.SetActive(true);
        }

        if (powerLevel >= 6) {
            L3.SetActive(true);
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<TimedTriggerZone>())
        {
            powerLevel++;
            Destroy(col.gameObject);
        }
    }

    public void TurnOffAll()
    {
        for(int i = 0; i < arr.Length; ++i)
        {
            TurnOffOne(i);
        }
    }

    public void TurnOnAll()
    {
        for(int i = 0; i < arr.Length; ++i)
        {
            TurnOnOne(i);
        }
    }

    public void TurnOnOne(int index) {

        if(arr[index].layer == lightLayerMask)
        {
			// A torch gets ChangeState only when unlit, with its current lit value passed in, so a
			// torch already lit is left alone on each repeat of TurnOnAll.
			if(arr[index].GetComponentInChildren<Torch>().lit){
				
			} else {
				arr[index].GetComponentInChildren<Torch>().ChangeState(false);
			}
        }
		else if(arr[index].tag == "ElectricDoor"){
			arr[index].GetComponent<Door>().unlocked = true;
		}
		else if(arr[index].tag == "LightRig"){
			arr[index].SetActive(true);
		}
        else if (arr[index].tag == "Battery") {
            arr[index].GetComponent<BatteryPack>().generatorPowered = true;
        }
    }

    public void TurnOffOne(int index) {

        if(arr[index].layer == lightLayerMask)
        {
			if(arr[index].GetComponentInChildren<Torch>().lit){
				
				arr[index].GetComponentInChildren<Torch>().ChangeState(true);
			}
        }
        else if(arr[index].tag == "ElectricDoor"){
			arr[index].GetComponent<Door>().unlocked = false;
		}
		else if(arr[index].tag == "LightRig"){
			arr[index].SetActive(false);
		}
    }

	

}
