using UnityEngine;

public class BookcaseTurn : MonoBehaviour
{
	public movableObject template;
    public bool ________________;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// Rotates a quarter turn once per activation, with the direction set by which side the
		// template reports, then clears the flag.
		if(template.activating){
			
			if(template.inLeftT){
				this.transform.Rotate(0f, 90f, 0f);
			} else if(template.inRightT){
				this.transform.Rotate(0f, -90f, 0f);
			}
			template.activating = false;
		}
        
    }
    
}
