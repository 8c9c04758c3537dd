/*
 * Sweeps the object along x at 8 units per second. Once x passes 7 (about 1 s after starting from
 * -1), it jumps back to x -1 at a random height from 16.5 to 18.7. Any "ninjafruit"-tagged object
 * it touches is marked as cut (cutState 2).
 */
using System;
using UnityEngine;

[Serializable]
public class autocuter : MonoBehaviour
{
	/// <summary>
	/// Name of the last object touched, tagged or not.
	/// </summary>
	public string hitobject;

	public autocuter()
	{
		hitobject = string.Empty;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x = transform.position.x + Time.deltaTime * 8f;
		transform.position = position;
		if (transform.position.x <= 7f)
		{
			return;
		}
		Vector3 resetPosition = transform.position;
		resetPosition.x = -1f;
		transform.position = resetPosition;
		Vector3 heightPosition = transform.position;
		heightPosition.y = UnityEngine.Random.Range(16.5f, 18.7f);
		transform.position = heightPosition;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		hitobject = col.gameObject.name;
		if (!(col.gameObject.tag == "ninjafruit"))
		{
			return;
		}
		col.gameObject.GetComponent<ninjafruit>().cutState = 2;
	}
}
