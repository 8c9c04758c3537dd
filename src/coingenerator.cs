/*
 * Throws a shower of coins with a looping cash-register sound while the shared static timer is
 * above zero and below timestop. The timer then runs at 100 per second until it passes timestop,
 * when it drops to 0 and the sound stops.
 */
using System;
using UnityEngine;

[Serializable]
public class coingenerator : MonoBehaviour
{
	public GameObject coin;

	public GameObject clone1;

	public float timestop;

	public float cloningamount;

	public static float timer;

	public coingenerator()
	{
		timestop = 100f;
		cloningamount = 10f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(cloningamount >= 100f))
		{
			cloningamount += Time.deltaTime * 100f;
		}
		if (!(timer <= 0f) && !(timer >= timestop))
		{
			CloneCoin();
		}
		if (!(timer <= 0f))
		{
			timer += Time.deltaTime * 100f;
		}
		// timestop tracks spinjs.betwin: a betwin of 5 gives 50, so about 0.5 s of coins. It is
		// updated after the check above, so that check uses the previous frame's value.
		timestop = spinjs.betwin * 10;
		if (timer <= timestop)
		{
			return;
		}
		timer = 0f;
		GameObject.Find("cashreg2-audio").GetComponent<AudioSource>().Stop();
	}

	public virtual void CloneCoin()
	{
		// cloningamount grows at 100 per second, so a new coin appears roughly every 0.02 s. Each
		// coin is destroyed after 2 s.
		if (!(cloningamount <= 2f))
		{
			cloningamount = 0f;
			clone1 = Instantiate(coin, new Vector3(UnityEngine.Random.Range(-1.5f, 4.5f), 4.4f, 0f), transform.rotation);
			clone1.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-1250, 250), UnityEngine.Random.Range(-250, 250), UnityEngine.Random.Range(-250, 1250));
			Destroy(clone1, 2f);
		}
		if (!GameObject.Find("cashreg2-audio").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("cashreg2-audio").GetComponent<AudioSource>().Play();
		}
	}
}
