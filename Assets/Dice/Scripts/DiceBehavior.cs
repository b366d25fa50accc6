using UnityEngine;
using System.Collections;

public class DiceBehavior : MonoBehaviour {
	// Dice orientation and status
	public int diceNumber = 0;
	public int faceSideUp = 0;
	public bool thrown = false;
	public bool locked = false;
	public bool asleep = false;
	public bool afterLand = false;
	// Static bool
	public static bool fence = false;
	// Bump detection
	public bool diceBump = false;
	public bool touching = false;
	// Previuos Position
	public Vector3 prevPos;
	// Direction for Forces
	public Vector3 forceDirection;
	// Initial Position
	public Vector3 diceIniPos;

	//	Variables for Projectile throw
	//	Firing angle
	private float firingAngle = 45f;
	
	//	Minimum and Maximum firing angles
	private const float minAngle = 45f;
	private const float maxAngle = 85f;
	private const float maxDist = 1.7f;
	private const float gravity = 9.8f;

	//	Additional force variables
	public float forceFactorThrow = 0.8f;
	public float forceFactorFence = 0.3f;
	public float forceFactorTable = 0.1f;
	public float forceFactorDice = 0.1f;
	public float diceAudioPitch = 0.5f;

	//	External Transform Variables
	public Transform Parent;
	public Transform Target;
	public Transform table;

	//	Access to GameRules
	public GameRules diceBehavior_GR;

	//	Access to Dice Audio Clips
	public AudioClip diceToCup;
	public AudioClip oneDieWoodenTable;

	void Start () {
		diceBehavior_GR = GameObject.FindGameObjectWithTag("GameRules").GetComponent<GameRules>();
		fence = false;
	}

	//	Parabolic motion for Dice when they are thrown out the cup and land on the table
	public void StartParabolic(){
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody>().useGravity = false;
		
		diceIniPos = transform.position;
		if (Target != null){
			if (!GameConfig.parabolicDice){
				StartCoroutine(SimulateRoboticDice());
			}
			else{
				StartCoroutine(SimulateProjectile());
			}
		}
		else{
			Debug.LogError("There is no Target assigned");	
		}
	}
	public void StartAscent(){
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody>().useGravity = false;

		diceIniPos = transform.position;
		StartCoroutine(ShootUp());
	}

	//		Obtain the face number of the die that is on top after a roll
	void Update () {
		int[] diceNumArray = new int[] { 1, 2, 5, 3, 4, 6 };
		
		float forwardDot = Vector3.Dot(transform.forward, Vector3.up);
		float rightDot = Vector3.Dot(transform.right, Vector3.up);
		float upDot = Vector3.Dot(transform.up, Vector3.up);
		
		if (forwardDot <= 1.1f && forwardDot >= 0.99f ){
			faceSideUp = diceNumArray[5];
		}
		else if (forwardDot >= -1.1f && forwardDot <= -0.99f ){
			faceSideUp = diceNumArray[0];
		}
		else if (rightDot <= 1.1f && rightDot >= 0.99f){
			faceSideUp = diceNumArray[1];
		}
		else if (rightDot >= -1.1f && rightDot <= -0.99f){
			faceSideUp = diceNumArray[2];
		}
		else if (upDot <= 1.1f && upDot >= 0.99f){
			faceSideUp = diceNumArray[3];
		}
		else if (upDot >= -1.1f && upDot <= -0.99f){
			faceSideUp = diceNumArray[4];
		}
		else{
			faceSideUp = 0;
		}
		if(transform.position.y > 0.06f || transform.position.y < 0f){
			faceSideUp = 0;
		}
		//Bump Dice if it's stuck after a roll
		if (GetComponent<Rigidbody>().IsSleeping())
		{
			if(transform.position.y > 0.06f && !touching && thrown){
				GameConfig.zen = true;			
				GetComponent<Rigidbody>().AddForce(0,1,0);
				touching = true;
			}
		}
		GameConfig.zen = false;
		diceBehavior_GR.diceResult[diceNumber-1] = faceSideUp;
		asleep = true;
		forceDirection = new Vector3(-transform.position.x, 0.1f, -transform.position.z);
	}

	//		Keep Dice inside a square during the parabolic motion
	void LateUpdate(){
		if (fence){
			if(Vector3.Distance(transform.position, table.position) > 1.1 && Vector3.Distance(transform.position, table.position) < 1.3 && !locked && !diceBehavior_GR.DC.bDicesOnCup){
				if (transform.position.z < 0.5){
						GetComponent<Rigidbody>().AddForce(
							forceDirection*forceFactorFence
							, ForceMode.Impulse);
				}
			}
		}
	}

	void OnCollisionEnter (Collision other){
		if (other.gameObject.tag == "Table"){
			GetComponent<AudioSource>().pitch = diceAudioPitch + 0.2f*Random.value;
			float volume_Impact = 0.5f + other.relativeVelocity.magnitude/75;
			GetComponent<AudioSource>().clip = oneDieWoodenTable;
			GetComponent<AudioSource>().volume = 2*GameConfig.volumeFX*volume_Impact;
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*GetComponent<AudioSource>().volume;
			GetComponent<AudioSource>().Play();
			afterLand = true;
		}
		else if (other.gameObject.tag == "Dice" && afterLand){
			GetComponent<Rigidbody>().AddForce(
				forceDirection*forceFactorDice
				, ForceMode.Impulse);
		}
		else if (other.gameObject.tag == "TableCollider" && afterLand){
			GetComponent<Rigidbody>().AddForce(
				forceDirection*forceFactorTable
				, ForceMode.Impulse);
		}
		else if (other.transform.tag == "FloorCollider"){
			faceSideUp = 0;
		}
	}

	//		Keep Dice inside a square when wandering near the edge
	void OnCollisionStay (Collision other){
		if (other.transform.tag == "Dice" || other.transform.tag == "FloorCollider" || other.transform.tag == "TableCollider"){
			touching = true;
		}
		else{
			touching = false;
		}
		if (other.gameObject.tag == "TableCollider" && afterLand){
			GetComponent<Rigidbody>().AddForce(
				forceDirection*forceFactorFence
				, ForceMode.Impulse);
		}
	}

	//		Throw Dice using physics. Called by the animation
	public void DiceForce(){
		transform.parent = null;
		if(Target != null){
			GetComponent<Rigidbody>().AddForce(Target.up * forceFactorThrow, ForceMode.Impulse);
		}
		else{
			Debug.LogError("There is no Target assigned");	
		}
		thrown = true;
	}

	
	//		Parabolic Motion toward Target
	IEnumerator SimulateProjectile(){
		yield return new WaitForSeconds(1.5f);

		thrown = false;
		// Calculate distance to target
		float target_Distance = Vector3.Distance(transform.position, Target.position);

		//		Randomize Angle along a range given the distance
		firingAngle = Mathf.Clamp(minAngle + ((maxAngle - minAngle)/maxDist)*(maxDist - target_Distance), minAngle, maxAngle);
		

		// Calculate the velocity needed to throw the object to the target at specified angle.
		float projectile_Velocity = target_Distance / Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) * gravity;

		//		Instantiating velocity on both axis
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

		// Estimate flight time
		float flightDuration = target_Distance / Vx;

		//		It is recommendable to face the target
		transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
		float elapse_time = 0;
		GetComponent<AudioSource>().pitch = 0.8f + 0.2f*Random.value;
		GetComponent<AudioSource>().PlayOneShot(diceToCup, 2*GameConfig.volumeFX);
		while (elapse_time < flightDuration) {
			transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
			elapse_time += Time.deltaTime;
			
			yield return null;
		}

		afterLand = false;
		transform.rotation = Target.rotation;
		Target.localRotation = Quaternion.identity;

		if(Parent != null){
			transform.parent = Parent;
			//		Activate physics to all Dices at the same time
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().useGravity = true;
		}
		else{
			Debug.LogError("There is no Parent assigned");	
		}
	}

	//		Parabolic Dice ascent prior to throw
	IEnumerator ShootUp(){
		yield return null;
		
		thrown = false;
		Vector3 myTarget = table.position + new Vector3(0,1,0);

		GetComponent<AudioSource>().pitch = 0.8f + 0.2f*Random.value;
		GetComponent<AudioSource>().PlayOneShot(diceToCup, 2*GameConfig.volumeFX);
		float elapse_time = 0;
		float flightDuration = 0.5f;
		Vector3 tempRot = new Vector3(Random.value*180, Random.value*180, Random.value*180);
		while (elapse_time < flightDuration) {
			transform.position = Vector3.MoveTowards(transform.position, myTarget, Time.deltaTime);
			Vector3 newDir = Vector3.RotateTowards(transform.forward, tempRot, Time.deltaTime*10, 0.0f);
			transform.rotation = Quaternion.LookRotation(newDir);
			elapse_time += Time.deltaTime;
			
			yield return null;
		}

		afterLand = false;
		//		Activate physics to all Dices at the same time
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
		tempRot = new Vector3(Random.value*180, Random.value*180, Random.value*180);
		GetComponent<Rigidbody>().AddTorque(tempRot*100, ForceMode.Impulse);
		thrown = true;
	}

	//Used when Parabolic Dices are turned off
	IEnumerator SimulateRoboticDice(){
		yield return new WaitForSeconds(1.5f);

		thrown = false;
		GetComponent<AudioSource>().pitch = 0.8f + 0.2f*Random.value;
		GetComponent<AudioSource>().PlayOneShot(diceToCup, 2*GameConfig.volumeFX);
		while (transform.position.y < 0.8f) {
			transform.Translate(Vector3.up*Time.deltaTime*2, Space.World);
			if(diceIniPos.z < 0.7){
				transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime);
			}
			yield return null;
		}
		while (transform.position.z < 0.8f) {
			transform.Translate(Vector3.forward*Time.deltaTime*2, Space.World);
			if(transform.position.x < -0.2f){
				transform.Translate(Vector3.right*Time.deltaTime, Space.World);
			}
			if(transform.position.x > 0.2f){
				transform.Translate(Vector3.left*Time.deltaTime, Space.World);
			}
			yield return null;
		}
		while (transform.position.x < -0.2f) {
			transform.Translate(Vector3.right*Time.deltaTime, Space.World);
			yield return null;
		}
		while (transform.position.x > 0.2f) {
			transform.Translate(Vector3.left*Time.deltaTime, Space.World);
			yield return null;
		}
		while (transform.position.y != Target.position.y) {
			transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime);
			yield return null;
		}
		
		afterLand = false;
		transform.rotation = Target.rotation;
		Target.localRotation = Quaternion.identity;

		if(Parent != null){
			transform.parent = Parent;
			//		Activate physics to all Dices at the same time
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().useGravity = true;
		}
		else{
			Debug.LogError("There is no Parent assigned");	
		}
	}
}
