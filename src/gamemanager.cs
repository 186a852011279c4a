/*
 * Scene-wide controller reached through the static S, set in Awake. It hides all four enemy
 * containers at load and reveals them one at a time as the escalation level rises. UpdateGameLevel
 * raises the elevator's power level and then escalates; LevelUp can also be called on its own.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager S;
    public NewElevator elev;
    public int escalationLevel;
    public Animator turningBodies;
    public GameObject LevelOneEnemyContainer;
    public GameObject LevelTwoEnemyContainer;
    public GameObject LevelThreeEnemyContainer;
    public GameObject LevelFourEnemyContainer;


    private void Awake()
    {
        S = this;
        LevelOneEnemyContainer.SetActive(false);
        LevelTwoEnemyContainer.SetActive(false);
        LevelThreeEnemyContainer.SetActive(false);
        LevelFourEnemyContainer.SetActive(false);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			
	}

 
     public void UpdateGameLevel()
    {
        elev.powerLevel = elev.powerLevel +1;
        LevelUp();
    }

    public void LevelUp()
    {
        // The counter rises before the switch, so starting at 0 the first call gives 1 and runs
        // LevelOne, which also starts the turning-bodies animation.
        escalationLevel++;
        switch(escalationLevel)
        {
            case 1:
                LevelOne();
                break;
            case 2:
                LevelTwo();
                break;
            case 3:
                LevelThree();
                break;
            case 4:
                LevelFour();
                break;
            // Past 4 the counter keeps rising but nothing more is activated; containers shown
            // earlier stay active.
            default:
                break;
        }
    }


    public void LevelOne()
    {
        turningBodies.SetBool("startTurn",true);
        LevelOneEnemyContainer.SetActive(true);
    }
    public void LevelTwo()
    {
        LevelTwoEnemyContainer.SetActive(true);
    }

    public void LevelThree()
    {
        LevelThreeEnemyContainer.SetActive(true);
    }

    public void LevelFour()
    {
        LevelFourEnemyContainer.SetActive(true);

    }
}
