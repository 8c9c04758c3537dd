/*
 * Makes the object blink by moving its local x between 0 (shown) and 50000 (hidden). Blinking runs
 * only while startblik is above zero and below endblik; at any other time the object is kept
 * hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class BlinkingLight : MonoBehaviour
{
	public float startblik;

	public float endblik;

	public float freq;

	public float blinkElapsed;

	public float visibleWindow;

	public BlinkingLight()
	{
		freq = 30f;
		visibleWindow = 5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// startblik advances at 100 units per second only once it is above zero. Once it passes
		// endblik it drops back to 0 and stays idle.
		if (!(startblik <= 0f))
		{
			startblik += Time.deltaTime * 100f;
		}
		if (!(startblik <= endblik))
		{
			startblik = 0f;
		}
		// With freq 30 and visibleWindow 5, the object is hidden for the first 0.3 s of each cycle
		// and shown until 0.35 s. It is then hidden again and blinkElapsed restarts.
		if (!(startblik <= 0f) && !(startblik >= endblik))
		{
			blinkElapsed += Time.deltaTime * 100f;
			if (!(blinkElapsed <= freq))
			{
				Vector3 shownPosition = transform.localPosition;
				shownPosition.x = 0f;
				transform.localPosition = shownPosition;
			}
			if (!(blinkElapsed <= freq + visibleWindow))
			{
				blinkElapsed = 0f;
				Vector3 hiddenPosition = transform.localPosition;
				hiddenPosition.x = 50000f;
				transform.localPosition = hiddenPosition;
			}
		}
		else
		{
			Vector3 hiddenPosition = transform.localPosition;
			hiddenPosition.x = 50000f;
			transform.localPosition = hiddenPosition;
		}
	}
}
