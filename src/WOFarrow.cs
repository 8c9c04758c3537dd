/*
 * Makes the "wofzone"-tagged zone the arrow is inside blink and writes that zone's name to
 * spinjs.ZONE. The timer loops from 0 to 50 at 100 per second.
 */
using System;
using UnityEngine;

[Serializable]
public class WOFarrow : MonoBehaviour
{
	public float timer;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		timer += Time.deltaTime * 100f;
		if (!(timer <= 50f))
		{
			timer = 0f;
		}
	}

	public virtual void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "wofzone")
		{
			spinjs.ZONE = col.gameObject.name;
			// The zone is hidden for the first 0.25 s of each half-second cycle and shown for the
			// rest. On exit it is hidden.
			if (timer <= 25f)
			{
				col.gameObject.GetComponent<MeshRenderer>().enabled = false;
			}
			else
			{
				col.gameObject.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "wofzone")
		{
			col.gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
