/*
 * Every three seconds a coroutine counts the generators at full charge. When that count has grown,
 * it dims the light's green and blue channels. The coroutine stops once all generators are full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Storage_Main_Square_Light : MonoBehaviour {
    public GeneratorGamma[] generators;
    
    Light mainSquareLight;
    int generatorsActive;
    int prevActive;
    // Start is called before the first frame update
    void Start() {
        mainSquareLight = gameObject.GetComponent<Light>();
        StartCoroutine("MainLoop");
    }

    IEnumerator MainLoop() {
        while (true) {
            yield return new WaitForSeconds(3);
            prevActive = generatorsActive;
            generatorsActive = 0;
            foreach(GeneratorGamma g in generators) {
                if(g.currentCharge == g.maxCharge) {
                    generatorsActive++;
                }
            }
            if(generatorsActive > prevActive) {
                Vector4 oldC = mainSquareLight.color;
                // The color's y and z are green and blue, so going from 1 to 3 active generators
                // lowers each of them by 0.6.
                oldC.y -= .3f * (generatorsActive - prevActive);
                oldC.z -= .3f * (generatorsActive - prevActive);
                mainSquareLight.color = oldC;
            }
            // An empty generators array meets this check on the first tick.
            if(generatorsActive == generators.Length) {
                break;
            }
            
        }

    }
}
