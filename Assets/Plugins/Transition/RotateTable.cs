/*
 * Spins its object about its own Y axis at rotSpeed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTable : MonoBehaviour
{
	public int rotSpeed;

	public virtual void Update()
	{
		this.transform.Rotate(0f, Time.deltaTime * this.rotSpeed, 0f);
	}
}
