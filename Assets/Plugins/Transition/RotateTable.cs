using System;
using UnityEngine;
using UnityScript.Lang;

#pragma warning disable 109

[Serializable]
public class RotateTable : MonoBehaviour
{
	public int rotSpeed;

	public virtual void Update()
	{
		((Component)this).transform.Rotate(0f, Time.deltaTime * (float)this.rotSpeed, 0f);
	}

	public virtual void Main()
	{
	}
}
