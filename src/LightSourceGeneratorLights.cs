/*
 * Holds a charge that decays by one every delay seconds after a first wait of start seconds. At
 * zero it sets fully_extinguished and stops decaying; charge added back restarts decay, again
 * after start seconds. A negative delay turns off both decay and AddCharge/TakeCharge.
 */
using UnityEngine;

public class LightSourceGeneratorLights : MonoBehaviour
{
    public int curChild;
    public bool fully_extinguished;
    public float start = 60f;
    public float delay = 12f;
    public int totalCharge = 100;
    public int charge = 100;
    public int increment = 5;

    // Start is called before the first frame update
    void Start()
    {
        if (delay < 0) return;

        if (charge == 0) return;

        // With the defaults, the 100th decrement lands at 60 + 99 × 12 = 1248 seconds.
        InvokeRepeating("Decay", start, delay);
    }

    // Update is called once per frame
    void Update()
    {
        if (charge <= 0) {
            fully_extinguished = true;
            CancelInvoke();
        }
        else if(!IsInvoking()){
            fully_extinguished = false;
            if (delay < 0) return;

            InvokeRepeating("Decay", start, delay);
        }
    }

    void Decay() {
        charge--;
    }

    public void AddCharge(int charge_addt) {
        if (delay < 0) return;

        // Clamped to totalCharge: 95 plus 25 gives 100.
        charge += charge_addt;
        if (charge > totalCharge) {
            charge = totalCharge;
        }
    }

    public void TakeCharge(int charge_addt) {
        if (delay < 0) return;

        charge -= charge_addt;
        if (charge < 0) {
            charge = 0;
        }
    }
}
