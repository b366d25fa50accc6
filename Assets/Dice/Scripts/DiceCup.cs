using UnityEngine;
using System.Collections;

public class DiceCup : MonoBehaviour {
	//	Booleans for animations
	public bool bShaking = false;
	public bool bThrowing = false;
	public bool bDicesOnCup = false;
	public bool GatherDices = false;
	public bool GatherDicesButton = false;
	public static bool ShakeButton = false;
	public static bool ThrowButton = false;
	public bool canUnlock = false;

	//	Booleans for control
	private bool isLocked = false;
	private bool checkDiceSleep = false;
	private bool doubleCheck = false;
	
	//	Variables
	public int unlockedDices = 5;
	
	//	Array for Dices
	public GameObject[] DB;
	public GameObject TableCollider;

	//	Spawn in front of table if it is the first Roll Ever
	public bool firstTimeEver = true;

	//	Access to GameRules
	public GameRules diceCup_GR;

	//	Audio Clips
	public AudioClip shakeCup;


	void Start () {
		diceCup_GR = GameObject.FindGameObjectWithTag("GameRules").GetComponent<GameRules>();
		TableCollider = GameObject.FindGameObjectWithTag("TableCollider");
		DB = GameObject.FindGameObjectsWithTag("Dice");
		diceCup_GR.showCard = false;
		GetComponent<Animation>().Stop();
	}

    IEnumerator FastThrow()
    {
        DiceBehavior.fence = false;
        unlockedDices = 0;
        if (diceCup_GR.noRoll)
        {
            diceCup_GR.noRoll = false;
        }
        if (firstTimeEver)
        {
            firstTimeEver = false;
        }
        for (var D = 0; D < DB.Length; D++)
        {
            isLocked = DB[D].GetComponent<DiceBehavior>().locked;
            if (!isLocked)
            {
                unlockedDices++;
                DB[D].GetComponent<DiceBehavior>().StartAscent();
            }
        }
        yield return new WaitForSeconds(1.0f);
        diceCup_GR.numRolls++;
        yield return new WaitForSeconds(1.0f);
        diceCup_GR.TurnChecker();
        bDicesOnCup = false;
        GatherDicesButton = true;
        checkDiceSleep = true;
    }

    void Update () {
        //		Shake and Roll the Dices with the computer
        if(bShaking){
			bShaking = false;
			GameConfig.shakeCup = true;
		}

		//		Roll the Dices with the computer
		if(bThrowing){
			bThrowing = false;
			GetComponent<Animation>().Play("DiceCupThrow");
		}

		//		Send Dices to Cup with the computer
		if(GatherDices){
			GatherDices = false;
            if (GameConfig.fastThrow)
            {
                StartCoroutine(FastThrow());
            }
            else
            {
                DicesToCup();
            }
        }

		//		Shake and Roll the Dices with the computer player
		if (!diceCup_GR.setScoreButton && !diceCup_GR.endGame){
			if (GatherDicesButton && unlockedDices != 0){
				if (!diceCup_GR.AIWait || !diceCup_GR.isAI){
					if (diceCup_GR.isAI){
						if (diceCup_GR.isAI){
							if (GameConfig.cupShake){
								diceCup_GR.AINumShakes = 1;
							}
							else{
								diceCup_GR.AINumShakes = 0;
							}
							diceCup_GR.AIWait = true;
						}
						//						Send Dices to Cup with the computer
						GatherDicesButton = false;
						
						GatherDices = true;
						canUnlock = false;
						diceCup_GR.showCard = false;
						diceCup_GR.rollFlag = false;
						diceCup_GR.endHint = false;
						checkDiceSleep = false;
						if (GameConfig.showHints){
							System.Array.Clear(diceCup_GR.auxPattern, 0, diceCup_GR.auxPattern.Length);
						}
					}
				}
			}
			
			if (ShakeButton && diceCup_GR.isAI && diceCup_GR.AINumShakes > 0){
				if (diceCup_GR.AINumShakes > 0){
					diceCup_GR.AINumShakes--;
				}
				ShakeButton = false;
				ThrowButton = false;
				
				bShaking = true;
			}
			if (ThrowButton){
				if ((!diceCup_GR.isAI && !GameConfig.cupShake) || (diceCup_GR.isAI && diceCup_GR.AINumShakes == 0)){
					ShakeButton = false;
					ThrowButton = false;
					
					bThrowing = true;
					diceCup_GR.numRolls++;			
					diceCup_GR.TurnChecker();
				}
			}
		}
		
		//		Check if all Dices are in the cup
		if (bDicesOnCup){
			if (transform.childCount - 1 == 5 + unlockedDices){
				bDicesOnCup = false;
				GetComponent<Animation>().Play("DicesOnCup");
			}
		}

		//		Check if show score is possible
		if (checkDiceSleep){
			foreach (GameObject dado in DB){
				if (!dado.GetComponent<DiceBehavior>().asleep){
					doubleCheck = true;
					break;
				}
				else{
					doubleCheck = false;
				}
			}
			if (!doubleCheck){
				diceCup_GR.showCard = true;
				checkDiceSleep = false;
				canUnlock = true;
			}
		}
		//		Keep shaking the dice when they are not grounded
		if ( ShakeButton){
			GameConfig.shakeCup = true;
		}
	}

	//	Gets all 5 Dices inside the cup
	void OnMouseOver(){
		if (!diceCup_GR.isAI && !GameRules.overHUD && !GameRules.paintConfirmation){
			if (Input.GetMouseButtonDown(0)){
				if (!diceCup_GR.setScoreButton && !diceCup_GR.endGame && GatherDicesButton && unlockedDices != 0)
				{
					GatherDicesButton = false;

					GatherDices = true;
					canUnlock = false;
					if (!firstTimeEver){
						diceCup_GR.showCard = false;
					}
					diceCup_GR.rollFlag = false;
					diceCup_GR.endHint = false;
					checkDiceSleep = false;
					if (GameConfig.showHints){
						System.Array.Clear(diceCup_GR.auxPattern, 0, diceCup_GR.auxPattern.Length);
					}
					ShakeButton = false;
					ThrowButton = false;
				}
			}
			//		If this button is already pressed and kept, the dice start shaking
			if (Input.GetMouseButton(0) && ThrowButton){
				ShakeButton = true;
			}
			else{
				ShakeButton = false;
			}
			if (Input.GetMouseButtonUp(0) && ThrowButton){
				ShakeButton = false;
				ThrowButton = false;

				bThrowing = true;
				diceCup_GR.numRolls++;			
				diceCup_GR.TurnChecker();
			}
		}
	}

	//		Dices have been Gather: you can shake or throw the dices
	void EndGather(){
		ShakeButton = true;
		ThrowButton = true;
		GameConfig.initShakeTime = Time.time;
		GameConfig.shakeDuration = Random.Range(0,2) * Random.Range(1.0f ,3.0f);
	}

	//		Dices have been Shook: you can throw now
	void EndShake(){
		ShakeButton = true;
		ThrowButton = true;
	}

	//		Dices have been thrown: they are ready to be Gather to the cup
	void EndThrowing(){
		bThrowing = false;
		GatherDicesButton = true;
		checkDiceSleep = true;
	}

	//	Gather dices one if they are not locked
	private void DicesToCup(){
		DiceBehavior.fence = false;
		unlockedDices = 0;
		//		Seleccion de dados desbloqueados (sin candado)
		if (diceCup_GR.noRoll){
			diceCup_GR.noRoll = false;
		}
		for (var D = 0; D < transform.childCount - 1; D++){
			DB[D].GetComponent<DiceBehavior>().Target.rotation = DB[D].transform.rotation;
		}

		if(firstTimeEver){
			GetComponent<Animation>().Play("FirstDicesToCup");
			firstTimeEver = false;	
		}
		else{
			GetComponent<Animation>().Play("DicesToCup");	
		}
		for (var D = 0; D < DB.Length; D++){
			isLocked = DB[D].GetComponent<DiceBehavior>().locked;
			if (!isLocked){
				unlockedDices++;
				DB[D].GetComponent<DiceBehavior>().StartParabolic();
			}
		}
		bDicesOnCup = true;
	}

	//	Counts the number of locked Dices
	public void NumDicesLocked(){
		int auxUnlocked = 0;
		for (var D = 0; D < DB.Length; D++){
			isLocked = DB[D].GetComponent<DiceBehavior>().locked;
			if (!isLocked){
				auxUnlocked++;
			}
		}
		unlockedDices = auxUnlocked;
	}

	//	Throw all Dices that are not locked. Called by the animation
	private void ThrowDices(){
		DiceBehavior.fence = true;
		for (var D = 0; D < DB.Length; D++){
			if (DB[D] != null){
				isLocked = DB[D].GetComponent<DiceBehavior>().locked;
				if (!isLocked){
					DB[D].GetComponent<DiceBehavior>().DiceForce();
				}
			}
		}
		bDicesOnCup = false;
	}

	//	Places locked Dices on their previous lock position if they went off the board
	public void ResetDices(){
		foreach (GameObject dado in DB){
			if(dado.GetComponent<DiceBehavior>().locked){
				for (var i = 0; i < diceCup_GR.DBList.Count; i++){
					diceCup_GR.CheckSafePlaceForDice(i, diceCup_GR.DBList[i].GetComponent<DiceBehavior>().prevPos);
				}
				dado.transform.position = dado.GetComponent<DiceBehavior>().prevPos;
				dado.GetComponent<DiceBehavior>().locked = false;
				dado.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				dado.GetComponent<Rigidbody>().isKinematic = false;
			}
		}
		NumDicesLocked();
	}

	void diceHitTable(){

	}

	//		Play the shaking sound. Called By the animation
	void shakeDiceinCup(){
		GetComponent<AudioSource>().clip = shakeCup;
		GetComponent<AudioSource>().Play();
	}	
}
