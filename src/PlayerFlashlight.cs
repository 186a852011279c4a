using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Flashlight whose battery drains while on and recharges at half that rate while off.
/// </summary>
public class PlayerFlashlight : MonoBehaviour 
{
    public static PlayerFlashlight S;
	
	public Light flashlight;
    public NavMeshObstacle cone;
    public bool start = false;

    public float batteryLife = 0.0f; //keeps track of battery life for the flashlight (if the flashlight is on)
    public float MAX_BATTERY_LIFE_IN_SECS = 10.0f; //the max number of seconds battery life can hold
    public float maxIntensity = 4.0f;              //max brightness of flashlight
    public float lowerBound = 0.25f;               //here is our lower bound for flashlight so falloff is not so abrupt

	void Awake()
    {
        S = this;
    }

    void Start()
    {
        flashlight = transform.GetComponentInChildren<Light>();
        cone = transform.GetComponentInChildren<NavMeshObstacle>();
        // Battery is counted in fixed steps; at 50 steps per second, 10 seconds gives 500 units.
        batteryLife = MAX_BATTERY_LIFE_IN_SECS * 50.0f;
    }
	
	void FixedUpdate() 
    {
        if(flashlight.enabled)
        {
            // Drains 0.5 per step, so a full 500-unit battery lasts 1000 steps, about 20 seconds
            // at 50 steps per second.
            batteryLife -= 0.5f;
            // The cone only blocks navigation once start is set.
            cone.enabled = true && start == true;
            // Brightness scales with remaining charge; half charge gives 2 at the default max of
            // 4.
            flashlight.intensity = maxIntensity * (batteryLife / (MAX_BATTERY_LIFE_IN_SECS * 50.0f));

            // The light shuts off below lowerBound instead of fading to zero.
            if (flashlight.intensity < lowerBound)
            {
                cone.enabled = false;
                flashlight.enabled = false;
            }
        }
        else
        {
            // Recharge has no lower floor here; the cap applies only on the top side.
            batteryLife += 0.25f;
            cone.enabled = false;

            if(batteryLife > MAX_BATTERY_LIFE_IN_SECS * 50.0f)
            {
                batteryLife = MAX_BATTERY_LIFE_IN_SECS * 50.0f;
            }
        }
	}
}
