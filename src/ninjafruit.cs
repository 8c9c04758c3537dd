/*
 * Drives a fruit that is thrown up from below, can be cut, and bursts into pieces. cutState 0
 * parks it at y -15 with gravity off. cutState 1 turns gravity on and relaunches it upward each
 * time it falls to bottomlimit or lower. cutState 2, set by autocuter on contact, spawns four
 * fragments, a splash and a floating score, then moves the fruit to y 0 and switches to state 1.
 * Every physics step also fixes z by fruit name, pulls x back into range and caps vertical speed.
 */
using System;
using UnityEngine;

[Serializable]
public class ninjafruit : MonoBehaviour
{
	/// <summary>
	/// 0 = parked, 1 = bouncing, 2 = cut, handled once and then reset to 1.
	/// </summary>
	public int cutState;

	/// <summary>
	/// Prefab cloned four times as fragments when the fruit is cut.
	/// </summary>
	public GameObject piece;

	public GameObject splashfx;

	public GameObject clone1;

	public GameObject clone2;

	public GameObject clone3;

	public GameObject clone4;

	public GameObject clone5;

	public GameObject clone6;

	/// <summary>
	/// Prefab for the score popup; it must carry a TextMesh.
	/// </summary>
	public GameObject scoreFruit;

	public GameObject scoreInstance;

	/// <summary>
	/// Upward force for the next launch: 540 at first, then a random value from 550 to 749.
	/// </summary>
	public int fors;

	/// <summary>
	/// Height at or below which the fruit is launched again.
	/// </summary>
	public int bottomlimit;

	/// <summary>
	/// Set once x has been randomized for the current launch, so x is not rolled again on later
	/// launches.
	/// </summary>
	public bool posch;

	public ninjafruit()
	{
		fors = 540;
		bottomlimit = 10;
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		// Each known fruit gets its own z depth, from -2 to -5. Objects with other names keep
		// their z.
		if (gameObject.name == "ninjamelon")
		{
			Vector3 position = transform.position;
			position.z = -2f;
			transform.position = position;
		}
		if (gameObject.name == "ninjaananas")
		{
			Vector3 position = transform.position;
			position.z = -3f;
			transform.position = position;
		}
		if (gameObject.name == "ninjaapple")
		{
			Vector3 position = transform.position;
			position.z = -4f;
			transform.position = position;
		}
		if (gameObject.name == "ninjastrawberry")
		{
			Vector3 position = transform.position;
			position.z = -5f;
			transform.position = position;
		}
		// The fruit is pulled back inside rather than onto the edge. For example, x -2.3 becomes
		// -0.7 and x 5.8 becomes 3.8.
		if (!(transform.position.x >= -2f))
		{
			Vector3 position = transform.position;
			position.x = -0.7f;
			transform.position = position;
		}
		if (!(transform.position.x <= 5.5f))
		{
			Vector3 position = transform.position;
			position.x = 3.8f;
			transform.position = position;
		}
		if (cutState == 1)
		{
			gameObject.GetComponent<Rigidbody>().useGravity = true;
		}
		if (cutState == 0)
		{
			gameObject.GetComponent<Rigidbody>().useGravity = false;
		}
		// The collider is on only at y 10 or higher, so autocuter (at y 16.5 to 18.7) can cut only
		// a fruit that has risen into its band.
		if (!(transform.position.y >= 10f))
		{
			gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<Collider>().enabled = true;
		}
		if (cutState == 2)
		{
			clone1 = Instantiate(piece, transform.position, transform.rotation);
			clone1.AddComponent(typeof(Rigidbody));
			clone1.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000));
			// The integer Random.Range excludes its upper bound. The first fragment is pushed
			// right (x 0 to 199), the second and fourth left, the third either way, and all of
			// them toward negative z.
			clone1.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(0, 200), UnityEngine.Random.Range(10, 150), UnityEngine.Random.Range(-1000, 0));
			if (gameObject.name == "ninjamelon")
			{
				clone1.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			if (gameObject.name == "ninjaananas")
			{
				clone1.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjaapple")
			{
				clone1.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjastrawberry")
			{
				clone1.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			clone2 = Instantiate(piece, transform.position, transform.rotation);
			clone2.AddComponent(typeof(Rigidbody));
			clone2.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000));
			clone2.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-200, -10), UnityEngine.Random.Range(1, 300), UnityEngine.Random.Range(-1000, 0));
			if (gameObject.name == "ninjamelon")
			{
				clone2.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			if (gameObject.name == "ninjaananas")
			{
				clone2.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjaapple")
			{
				clone2.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjastrawberry")
			{
				clone2.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			clone3 = Instantiate(piece, transform.position, transform.rotation);
			clone3.AddComponent(typeof(Rigidbody));
			clone3.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000));
			clone3.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(10, 150), UnityEngine.Random.Range(-1000, 0));
			if (gameObject.name == "ninjamelon")
			{
				clone3.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			if (gameObject.name == "ninjaananas")
			{
				clone3.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjaapple")
			{
				clone3.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjastrawberry")
			{
				clone3.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			clone4 = Instantiate(piece, transform.position, transform.rotation);
			clone4.AddComponent(typeof(Rigidbody));
			clone4.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000));
			clone4.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-200, -10), UnityEngine.Random.Range(10, 200), UnityEngine.Random.Range(-1000, 0));
			if (gameObject.name == "ninjamelon")
			{
				clone4.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			if (gameObject.name == "ninjaananas")
			{
				clone4.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjaapple")
			{
				clone4.transform.localScale = new Vector3(2f, 2f, 2f);
			}
			if (gameObject.name == "ninjastrawberry")
			{
				clone4.transform.localScale = new Vector3(10f, 10f, 10f);
			}
			clone6 = Instantiate(splashfx, transform.position, transform.rotation);
			// The popup text shows the base points and the level, such as "5 + (3)" at level 3, or
			// "10 + (3)" for the strawberry.
			scoreInstance = Instantiate(scoreFruit, transform.position, transform.rotation);
			int level = spinjs.level;
			if (gameObject.name == "ninjastrawberry")
			{
				scoreInstance.GetComponent<TextMesh>().text = "10 + (" + level + ")";
			}
			else
			{
				scoreInstance.GetComponent<TextMesh>().text = "5 + (" + level + ")";
			}
			scoreInstance.AddComponent(typeof(Rigidbody));
			// Zeroing the angles keeps the text upright whatever spin the fruit had.
			scoreInstance.gameObject.transform.eulerAngles = Vector3.zero;
			Destroy(scoreInstance.gameObject, 6f);
			// The fruit is placed at y 0, below the new bottomlimit of 14 or 15. The bounce block
			// at the end of this method therefore fires in the same step and launches it again.
			Vector3 position = transform.position;
			position.y = 0f;
			transform.position = position;
			cutState = 1;
			bottomlimit = UnityEngine.Random.Range(14, 16);
			Destroy(clone1.gameObject, 6f);
			Destroy(clone2.gameObject, 6f);
			Destroy(clone3.gameObject, 6f);
			Destroy(clone4.gameObject, 6f);
			Destroy(clone6.gameObject, 6f);
		}
		// A parked fruit is held at y -15 on every step.
		if (cutState == 0)
		{
			Vector3 position = transform.position;
			position.y = -15f;
			transform.position = position;
		}
		// Vertical speed is kept between -13 and 11, however large the launch force.
		if (!(gameObject.GetComponent<Rigidbody>().velocity.y <= 11f))
		{
			Vector3 velocity = gameObject.GetComponent<Rigidbody>().velocity;
			velocity.y = 11f;
			gameObject.GetComponent<Rigidbody>().velocity = velocity;
		}
		if (!(gameObject.GetComponent<Rigidbody>().velocity.y >= -13f))
		{
			Vector3 velocity = gameObject.GetComponent<Rigidbody>().velocity;
			velocity.y = -13f;
			gameObject.GetComponent<Rigidbody>().velocity = velocity;
		}
		// Only a fruit in state 1 bounces. It is launched with force fors plus random sideways
		// force and spin, after which bottomlimit becomes 11 to 14 and fors 550 to 749 for the
		// next launch.
		if (!(cutState <= 0))
		{
			if (!(transform.position.y <= bottomlimit))
			{
				return;
			}
			// x is rolled only once, from -1 to 4.
			if (!posch)
			{
				Vector3 position = transform.position;
				position.x = UnityEngine.Random.Range(-1f, 4f);
				transform.position = position;
				posch = true;
			}
			GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-70, 70), fors, 0f);
			GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000), UnityEngine.Random.Range(-5000, 5000));
			bottomlimit = UnityEngine.Random.Range(11, 15);
			fors = UnityEngine.Random.Range(550, 750);
			if (!(transform.position.y <= 15f))
			{
				posch = false;
			}
		}
	}
}
