/*
 * Powers a set of linked objects from collected charges that run down over time. Each
 * TimedTriggerZone that enters the trigger is destroyed, raises powerLevel by one and restarts a
 * shared countdown. FixedUpdate counts that countdown down and drops power to zero when it runs
 * out, unless a Generator has set generatorPowered, which pins the level at 7. L1 to L3 light at
 * levels 2, 4 and 6; at 6 TurnOnAll runs and the pickup collider is disabled.
 */
using UnityEngine;

public class BatteryPack : MonoBehaviour
{
	public GameObject[] arr;
	public int batteryLifeInSeconds;
	public bool _______________;
	public int powerLevel;
	public GameObject L1, L2, L3;
    public int bulletLayerMask;
    public int lightLayerMask;
    public int timer;
    public bool generatorPowered;


    void Awake()
    {
        bulletLayerMask = LayerMask.NameToLayer("LightBullet");
        // Holds a layer index from NameToLayer, which TurnOnOne and TurnOffOne compare directly
        // with GameObject.layer.
        lightLayerMask = LayerMask.NameToLayer("Light");
        TurnOffAll();
        powerLevel = 0;
        timer = 0;
        generatorPowered = false;
    }

    void FixedUpdate()
    {
		
		if(generatorPowered){
			powerLevel = 7;
		} else if(timer == 0){
            // Once the countdown is spent, the whole pack empties at once rather than one level at
            // a time. TurnOffAll then repeats on each step while the pack stays empty.
            powerLevel = 0;
            TurnOffAll();
        } else {
            timer--;
        }
		
        if(powerLevel >= 6)
        {
			TurnOnAll();
            powerLevel = 7;
        }

        if (powerLevel >= 2) {
            L1.SetActive(true);
        } else {
            L1.SetActive(false);
        }

        if (powerLevel >= 4) {
            L2.SetActive(true);
        } else {
            L2.SetActive(false);
        }

        if (powerLevel >= 6) {
            L3.SetActive(true);
            gameObject.GetComponent<BoxCollider>().enabled = false;
        } else {
            L3.SetActive(false);
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<TimedTriggerZone>())
        {
            powerLevel++;
            // Counts physics steps: 50 per second matches Unity's default 0.02 s fixed step, so a
            // life of 10 gives 500 steps.
            timer = batteryLifeInSeconds * 50;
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
