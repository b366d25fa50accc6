/*
 * Flies an intro camera along a four-point iTween curve that keeps extending, looking at a target
 * the whole time. Once the camera passes two thirds of the curve, the window shifts forward by one
 * new random point. At time2 the rigidbodies under cubes and games are released once. After that,
 * the camera eases to a fixed resting pose while the look target drifts to gameLogo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RandomCamera : MonoBehaviour
{
	public float speed;
	public Transform _target;
	public Transform quabetixLogo;
	public Transform gameLogo;
	private float time1;
	private float time2;
	private Transform[] markers;
	private Vector3[] path;
	private float fraction;
	private float _speed;
	private float boundary;
	private bool godown;
	public Transform quabetix;
	public Transform cubes;
	public Transform games;

	public RandomCamera()
	{
		this.speed = 2f;
		// Both are seconds of game time: RandomPoint scatters points only before time1, and the
		// fly-through ends at time2.
		this.time1 = 2f;
		this.time2 = 4f;
		this.markers = new Transform[4];
		this.path = new Vector3[4];
		this.boundary = 0.6666667f;
	}

	public virtual void Start()
	{
		for (int i = 0; i < this.path.Length; i++)
		{
			if (i < 10)
			{
				this.path[i] = new Vector3(0f, 1.48f, -1f);
			}
			else
			{
				this.path[i] = this.RandomPoint();
			}
			// Each path point gets an empty GameObject as a marker, which SetMarkers moves
			// whenever the path shifts.
			GameObject gameObject = new GameObject();
			gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
			gameObject.transform.position = this.path[i];
			this.markers[i] = gameObject.transform;
		}
		// Dividing by path length makes the camera cover about speed world units per second; for
		// example, speed 2 on a 4-unit path advances fraction by 0.5 per second.
		this._speed = this.speed / this.GetPathLength();
		this._target.position = this.quabetixLogo.position;
	}

	public virtual void Update()
	{
		if (Time.time < this.time2)
		{
			this.transform.position = iTween.PointOnPath(this.path, this.fraction);
			this.transform.LookAt(this._target);
			this.fraction += Time.deltaTime * this._speed;
			// iTween spreads fraction evenly over the three sections, so 1/3 falls on point 1.
			// Making the current position point 1 and resetting fraction to 1/3 therefore
			// continues from where the camera is, on a curve ending at a fresh random point.
			if (this.fraction > this.boundary)
			{
				this.path[0] = this.path[1];
				this.path[1] = this.transform.position;
				this.path[2] = this.path[3];
				this.path[3] = this.RandomPoint();
				this.fraction = 0.33333334f;
				// The new path has a different length, so the speed is rescaled to keep world
				// speed steady.
				this._speed = this.speed / this.GetPathLength();
				this.SetMarkers();
			}
		}
		else if (!this.godown)
		{
			foreach (Transform child in this.cubes)
			{
				child.GetComponent<Rigidbody>().isKinematic = false;
				child.GetComponent<Rigidbody>().WakeUp();
				child.GetComponent<Rigidbody>().angularVelocity = UnityEngine.Random.onUnitSphere * 1f;
			}
			foreach (Transform child in this.games)
			{
				child.GetComponent<Rigidbody>().isKinematic = false;
				child.GetComponent<Rigidbody>().WakeUp();
				child.GetComponent<Rigidbody>().angularVelocity = UnityEngine.Random.onUnitSphere * 1f;
			}
			this.godown = true;
		}
		if (this.godown)
		{
			// Lerping by deltaTime×2 covers a fixed share of the remaining gap each frame, so both
			// moves slow as they arrive; at 60 fps that share is about 3.3%.
			this._target.position = Vector3.Lerp(this._target.position, this.gameLogo.position, Time.deltaTime * 2f);
			this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(0f, 0.48f, -1.5f), Time.deltaTime * 2f);
			this.transform.LookAt(this._target);
		}
	}

	public virtual void SetMarkers()
	{
		for (int i = 0; i < this.markers.Length; i++)
		{
			this.markers[i].position = this.path[i];
		}
	}

	public virtual float GetPathLength()
	{
		float num = 0f;
		// Sums the straight distances between consecutive points as an approximation of the curve
		// length; points 1 unit apart give 3.
		for (int i = 1; i < this.path.Length; i++)
		{
			num += Vector3.Distance(this.path[i - 1], this.path[i]);
		}
		return num;
	}

	public virtual Vector3 RandomPoint()
	{
		// Before time1 this returns a point in a box around the start area. Afterwards it always
		// returns (0, 0, −1), so later path extensions converge there.
		if (Time.time < this.time1)
		{
			float x = UnityEngine.Random.Range(-0.5f, 0.5f);
			float y = UnityEngine.Random.Range(1.18f, 1.78f);
			float z = UnityEngine.Random.Range(-0.3f, -1f);
			return new Vector3(x, y, z);
		}
		return new Vector3(0f, 0f, -1f);
	}
}
