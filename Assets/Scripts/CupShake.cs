using UnityEngine;using System.Collections;
[System.Serializable]
public class CupShake : MonoBehaviour {
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_intensity;
	public float amplitude;
	public AudioClip shakeCup;	
	private bool bShake;	
	public GameRules cupShake_GR;
	float diffTime;
	public GameObject[] gos;
	// Use this for initialization
	public virtual void Start () {
	cupShake_GR =(GameRules) GameObject.FindGameObjectWithTag("GameRules").GetComponent(typeof(GameRules));
	GameConfig.shakeCup = false;
	GameConfig.shakingCup = false;
	shake_intensity = 0.05f;
	amplitude = 0.7f;
	bShake = true;
	}
	
	public virtual void Update () {
	if (GameRules.overHUD == false && GameRules.paintConfirmation == false) {
	if (GameConfig.cupShake && GameConfig.shakeCup && !cupShake_GR.isAI)	// Human turn 
	if (Input.GetMouseButton(0)) {
	if (bShake) {GetInitPosRot(); bShake = false;}
	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
	RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (ray, out hit, 20)) {
			if (hit.transform.tag == "DiceCup") {	
		//Shake cup around its own center
		transform.position = originPosition + Random.insideUnitSphere*shake_intensity;	
		transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.y + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.z + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.w + Random.Range(-shake_intensity,shake_intensity)*amplitude);	
		ShakeDice();	
		// Sound
		GetComponent<AudioSource>().clip = shakeCup;
		if (!GetComponent<AudioSource>().isPlaying) {
				GetComponent<AudioSource>().mute = false;
				GetComponent<AudioSource>().Play();
		}	
			}
			if (hit.transform.tag == "Table" || hit.transform.tag == "Floor") {
			GetComponent<AudioSource>().mute = true;	
			GetComponent<AudioSource>().Stop();
			}
		}
		else {
		GetComponent<AudioSource>().mute = true;	
		GetComponent<AudioSource>().Stop();
		}	
		GameConfig.shakeCup = false;	
	}
	else {GetComponent<AudioSource>().Stop(); 	GameConfig.shakeCup = false; bShake = true;}
	if (GameConfig.cupShake && GameConfig.shakeCup && cupShake_GR.isAI)	// computer turn
		{
		diffTime = Time.time-GameConfig.initShakeTime;
		if (shake_intensity > 0 && diffTime <= GameConfig.shakeDuration)
		{		
		//Shake cup around its own center
		transform.position = originPosition + Random.insideUnitSphere*shake_intensity;	
		transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.y + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.z + Random.Range(-shake_intensity,shake_intensity)*amplitude, originRotation.w + Random.Range(-shake_intensity,shake_intensity)*amplitude);	
		ShakeDice();	
		// Sound
		GetComponent<AudioSource>().clip = shakeCup;
		if (!GetComponent<AudioSource>().isPlaying) {
				GetComponent<AudioSource>().Play();
				GameConfig.shakingCup = true;
		}	
		}
		else {GetComponent<AudioSource>().Stop(); 	GameConfig.shakeCup = false; DiceCup.ShakeButton = true; DiceCup.ThrowButton = true; GameConfig.shakingCup = false;}	
		}
		}
		}
		public virtual void GetInitPosRot() {
		originPosition = transform.position;
		originRotation = transform.rotation;		
		}
		
		public virtual void ShakeDice() {
			gos = GameObject.FindGameObjectsWithTag("Dice");
			foreach (GameObject go in gos) if (!((DiceBehavior)go.GetComponent(typeof(DiceBehavior))).locked)
			go.transform.Rotate(Random.Range(1,4) * 90, Random.Range(1,4) * 90, Random.Range(1,4) * 90);			
		}
	}
