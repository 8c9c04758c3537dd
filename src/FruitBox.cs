/*
 * Picks a random symbol for one slot box, shows the matching child mesh and publishes the symbol's
 * name to spinjs. Start rolls once. A trigger from an object named "changer" hides all eleven
 * child meshes and rolls again, so only the new symbol stays visible. Randomize reads
 * spinjs.level, so higher levels swap some common results for rarer ones. Each Update flattens the
 * rotation to the vertical axis and copies item into the spinjs slot chosen by this GameObject's
 * name.
 */
using System;
using UnityEngine;

[Serializable]
public class FruitBox : MonoBehaviour
{
	/// <summary>
	/// Last roll, from 1 to 45.
	/// </summary>
	public int type;

	/// <summary>
	/// World z of the box, refreshed every Update.
	/// </summary>
	public float posZ;

	/// <summary>
	/// Name of the symbol now shown. It stays empty until the first Randomize, and Update copies it
	/// into spinjs every frame.
	/// </summary>
	public string item;

	/// <summary>
	/// Copy of spinjs.level taken at each roll; it decides the gated branches below.
	/// </summary>
	public int level;

	public FruitBox()
	{
		item = string.Empty;
	}

	public virtual void Start()
	{
		Randomize();
	}

	/// <summary>
	/// Each roll value matches exactly one branch. Cherry, for example, comes from 11 fixed values
	/// plus type 30 above level 2, so its chance rises from 11/45 to 12/45. Crystal needs type 7
	/// above level 2, 11 above 3, 14 above 4 or 41 above 5, so at level 6 and up it has 4/45. The
	/// possible results are star, strawberry, watermelon, ananas, apple, bar, cherry, spin and
	/// crystal.
	/// </summary>
	public virtual void Randomize()
	{
		level = spinjs.level;
		// The integer overload of Random.Range excludes its upper bound, so this yields 1 to 45.
		type = UnityEngine.Random.Range(1, 46);
		if (type == 1)
		{
			Apple();
		}
		if (type == 2)
		{
			Ananas();
		}
		if (type == 3)
		{
			Watermelon();
		}
		if (type == 4)
		{
			Bar();
		}
		if (type == 5)
		{
			Cherry();
		}
		if (type == 6)
		{
			Spin();
		}
		if (type == 7)
		{
			if (level > 2)
			{
				Crystal();
			}
			else
			{
				Spin();
			}
		}
		if (type == 8)
		{
			Watermelon();
		}
		if (type == 9)
		{
			Cherry();
		}
		if (type == 10)
		{
			if (level > 2)
			{
				Strawberry();
			}
			else
			{
				Ananas();
			}
		}
		if (type == 11)
		{
			if (level > 3)
			{
				Crystal();
			}
			else
			{
				Bar();
			}
		}
		if (type == 12)
		{
			Ananas();
		}
		if (type == 13)
		{
			Apple();
		}
		if (type == 14)
		{
			if (level > 4)
			{
				Crystal();
			}
			else
			{
				Apple();
			}
		}
		if (type == 15)
		{
			Cherry();
		}
		if (type == 16)
		{
			Apple();
		}
		if (type == 17)
		{
			Watermelon();
		}
		if (type == 18)
		{
			Cherry();
		}
		if (type == 19)
		{
			Bar();
		}
		if (type == 20)
		{
			Watermelon();
		}
		if (type == 21)
		{
			Cherry();
		}
		if (type == 22)
		{
			Ananas();
		}
		if (type == 23)
		{
			Spin();
		}
		if (type == 24)
		{
			Bar();
		}
		if (type == 25)
		{
			Cherry();
		}
		if (type == 26)
		{
			Ananas();
		}
		if (type == 27)
		{
			Cherry();
		}
		if (type == 28)
		{
			Watermelon();
		}
		if (type == 29)
		{
			Cherry();
		}
		if (type == 30)
		{
			if (level > 2)
			{
				Cherry();
			}
			else
			{
				Watermelon();
			}
		}
		if (type == 31)
		{
			Apple();
		}
		if (type == 32)
		{
			Ananas();
		}
		if (type == 33)
		{
			Cherry();
		}
		if (type == 34)
		{
			Watermelon();
		}
		if (type == 35)
		{
			Ananas();
		}
		if (type == 36)
		{
			Ananas();
		}
		if (type == 37)
		{
			Cherry();
		}
		if (type == 38)
		{
			Apple();
		}
		if (type == 39)
		{
			if (level > 3)
			{
				Star();
			}
			else
			{
				Spin();
			}
		}
		if (type == 40)
		{
			if (level > 4)
			{
				Star();
			}
			else
			{
				Watermelon();
			}
		}
		if (type == 41)
		{
			if (level > 5)
			{
				Crystal();
			}
			else
			{
				Strawberry();
			}
		}
		if (type == 42)
		{
			Watermelon();
		}
		if (type == 43)
		{
			Spin();
		}
		if (type == 44)
		{
			Cherry();
		}
		if (type == 45)
		{
			Apple();
		}
	}

	/// <summary>
	/// Clearing the quaternion's x and z leaves only its y and w, which keeps the box turned about
	/// the vertical axis alone.
	/// </summary>
	public virtual void Update()
	{
		Quaternion rotationX = transform.rotation;
		rotationX.x = 0f;
		transform.rotation = rotationX;
		Quaternion rotationZ = transform.rotation;
		rotationZ.z = 0f;
		transform.rotation = rotationZ;
		posZ = transform.position.z;
		// Only boxes named fBOX1 to fBOX9 publish their item. A box with any other name updates
		// nothing in spinjs.
		if (gameObject.name == "fBOX1")
		{
			spinjs.BOX1 = item;
		}
		if (gameObject.name == "fBOX2")
		{
			spinjs.BOX2 = item;
		}
		if (gameObject.name == "fBOX3")
		{
			spinjs.BOX3 = item;
		}
		if (gameObject.name == "fBOX4")
		{
			spinjs.BOX4 = item;
		}
		if (gameObject.name == "fBOX5")
		{
			spinjs.BOX5 = item;
		}
		if (gameObject.name == "fBOX6")
		{
			spinjs.BOX6 = item;
		}
		if (gameObject.name == "fBOX7")
		{
			spinjs.BOX7 = item;
		}
		if (gameObject.name == "fBOX8")
		{
			spinjs.BOX8 = item;
		}
		if (gameObject.name == "fBOX9")
		{
			spinjs.BOX9 = item;
		}
	}

	/// <summary>
	/// All eleven children must exist under these exact names. transform.Find returns null for a
	/// missing child, and the GetComponent call on it then throws.
	/// </summary>
	public virtual void Changeitem()
	{
		transform.Find("star").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("strawberry").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("watermelon").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("ananas").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("bananas").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("Apple").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("bar").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("cherry").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("spin").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("bell").GetComponent<MeshRenderer>().enabled = false;
		transform.Find("crystal").GetComponent<MeshRenderer>().enabled = false;
		Randomize();
	}

	/// <summary>
	/// Each symbol method enables one child mesh and sets item. Item strings are lowercase even
	/// where the child name is not, as with the "Apple" child, whose item is "apple".
	/// </summary>
	public virtual void Star()
	{
		transform.Find("star").GetComponent<MeshRenderer>().enabled = true;
		item = "star";
	}

	public virtual void Strawberry()
	{
		transform.Find("strawberry").GetComponent<MeshRenderer>().enabled = true;
		item = "strawberry";
	}

	public virtual void Watermelon()
	{
		transform.Find("watermelon").GetComponent<MeshRenderer>().enabled = true;
		item = "watermelon";
	}

	public virtual void Ananas()
	{
		transform.Find("ananas").GetComponent<MeshRenderer>().enabled = true;
		item = "ananas";
	}

	public virtual void Apple()
	{
		transform.Find("Apple").GetComponent<MeshRenderer>().enabled = true;
		item = "apple";
	}

	public virtual void Bananas()
	{
		transform.Find("bananas").GetComponent<MeshRenderer>().enabled = true;
		item = "bananas";
	}

	public virtual void Bar()
	{
		transform.Find("bar").GetComponent<MeshRenderer>().enabled = true;
		item = "bar";
	}

	public virtual void Cherry()
	{
		transform.Find("cherry").GetComponent<MeshRenderer>().enabled = true;
		item = "cherry";
	}

	public virtual void Spin()
	{
		transform.Find("spin").GetComponent<MeshRenderer>().enabled = true;
		item = "spin";
	}

	public virtual void Bell()
	{
		transform.Find("bell").GetComponent<MeshRenderer>().enabled = true;
		item = "bell";
	}

	public virtual void Crystal()
	{
		transform.Find("crystal").GetComponent<MeshRenderer>().enabled = true;
		item = "crystal";
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "changer")
		{
			Changeitem();
		}
	}
}
