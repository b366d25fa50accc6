using UnityEngine;
[System.Serializable]
public class DisableShadows : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () 
	{ 
		if (GUISettingss.fasterRender && GetComponent<Light>()) GetComponent<Light>().shadows = LightShadows.None;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (Application.loadedLevelName == "Settings")	// if fast render is on, no shadows
		if (GUISettingss.fasterRender) GetComponent<Light>().shadows = LightShadows.None;
		else	GetComponent<Light>().shadows = LightShadows.Soft;		
	}
}
