/*
 * Shows the leading arrows once the generator on this object first reaches full charge.
 */
using UnityEngine;

public class activateArrows : MonoBehaviour {
	public GameObject leadingArrows;
	private GeneratorGamma gg;
	public bool activated=false;
	
	void Start(){
		gg = GetComponent<GeneratorGamma>();
	}
	
	void Update(){
		// Setting the flag keeps the arrows shown even if the charge later drops.
		if(!activated && gg.currentCharge == gg.maxCharge){
			leadingArrows.SetActive(true);
			activated=true;
		}
	}
}
