using System; using System.Collections; using UnityEngine;
[System.Serializable]
public class CameraControl : MonoBehaviour
	{       
		public Transform target;
		public float distance;
		private float x;
		private float y;	
		private float z;	
		private float prevx;
		private float prevy;
		private float prevd;
		[System.NonSerialized] public static bool animating = false;
		private bool rotateRight = true;
		private bool rotateLeft = false;
		public float maxZoomIn;//2;
		public float maxZoomOut;//4;			
		public float zoomMouseScroll;//10
		public float zoomKeyboard;//0.01;		
		private bool isMobile;
		private float prevdistance;
		public virtual void Start()
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) isMobile = true;	
			maxZoomIn = 2;
			maxZoomOut = 4;
			zoomKeyboard = 0.01f;
			zoomMouseScroll = 10;				
			Vector3 angles = transform.eulerAngles;
			x = angles.y;
			y = angles.x;
			z = angles.z;
			distance = 2.89f;	
			prevd = distance;	
			if (GameConfig.introAnimation) {
				animating = true;
				x = 440;
				StartCoroutine(Animate());
			}
			GameConfig.rotateOnce = false;	
		}	
		public virtual void LateUpdate()
		{
		if (isMobile) {
			if (Input.touchCount == 0) prevdistance = 0;
			if (Input.touchCount == 1) 
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					animating = false;
					if (!GameRules.overHUD && !GameRules.paintConfirmation) {	
						x += Input.GetTouch(0).deltaPosition.x * 0.2f;
						y -= Input.GetTouch(0).deltaPosition.y * 0.2f;	
						y = ClampAngle(y, 30, 90);													
					}	
			}	
				if (Input.touchCount == 2)
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
						animating = false;
						if (!GameRules.overHUD && !GameRules.paintConfirmation) { 
						
							Vector2 touchZero = Input.GetTouch(0).position;
							Vector2 touchOne = Input.GetTouch(1).position;

							float dist = (touchZero - touchOne).magnitude;
							float deltaMag = 0;
							if (prevdistance == 0) deltaMag = 0; else {
							deltaMag = dist - prevdistance;
							distance -= deltaMag * 0.01f;
							}
							prevdistance = dist;	
						}
					}						
		}		
						
			if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
			if (animating) animating = false;
			if (Input.GetMouseButton(1) || Input.GetKey("space"))
				if (Input.touchCount == 0)	
				{
					x += -Input.GetAxis("Mouse X") * 1;
					y += Input.GetAxis("Mouse Y") * 1;
				}
				if (Input.GetKey("up"))
				y += 1;
				if (Input.GetKey("down"))
				y -= 1;
				if (Input.GetKey("left"))
				x += 1;
				if (Input.GetKey("right"))
				x += -1;
			y = ClampAngle(y, 30, 90);
				if (Input.GetKey("a"))
				distance += zoomKeyboard;
				if (Input.GetKey("z"))
				distance -= zoomKeyboard;
				if (Input.GetKey("c")) {
				x = 0;
				y = 90;
				distance = 2.5f;
				}			
				
			distance += -(Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * zoomMouseScroll) * Mathf.Abs(distance); 
			if (distance != prevd || x != prevx || y != prevy)
			{		
				if (distance > maxZoomOut) distance = maxZoomOut;
				if (distance < maxZoomIn) distance = maxZoomIn;
				Quaternion rotation = Quaternion.Euler(y, x, 0);
				Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
				transform.rotation = rotation;
				transform.position = position;				
				if (!GameConfig.minimizedHUD) transform.Rotate(new Vector3(0, GameConfig.cameraRotationAngle, 0));   
			}		
			prevx = x;
			prevy = y;	
			prevd = distance;
			
			// If the camera has to be rotated once (when more players are playing)
			if (GameConfig.rotateOnce) {
			if (GameConfig.cameraRotateToCenter) StartCoroutine(CameraAdjustRotation(false));
			else StartCoroutine(CameraAdjustRotation(true));
			GameConfig.rotateOnce = false;
			}
		}
		
		public static float ClampAngle(float angle, float min, float max) {
			if (angle < -360) angle += 360;
			if (angle > 360) angle -= 360;
			return Mathf.Clamp (angle, min, max);
		}

		public virtual IEnumerator Animate() {
			while (animating) {
				y -= Time.deltaTime * 0.1f;				
				if (x >= 290) {	
					x -= 0.5f;
				}
				else {
				x = 290;
				y = 30;
				z = 0;
				animating = false; 				
				}
				yield return null;
			}
		}
		
		public virtual IEnumerator CameraAdjustRotation(bool CW) {
		float sum;		
		bool rotating = true;
		float rotAngle;
		float angleIncrement;
		float dirSign;
		sum = 0;
		rotAngle = Mathf.Abs(GameConfig.cameraRotationAngle);
		// Increment using time (not frames)
		angleIncrement = Time.deltaTime*10;	
		if (CW) dirSign = 1; else dirSign = -1;	
		while(rotating) {
					if (sum < rotAngle)
						{
							sum += angleIncrement;
							transform.Rotate(new Vector3(0, dirSign*angleIncrement, 0));
						}
						else rotating = false;
						yield return null;
					}			
		}  	
	}
