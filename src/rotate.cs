/*
 * Plays a timed spin-and-pulse animation on this object after the spinjs component on "Main
 * Camera" reports stopwheel1, stopwheel2 and stopwheel3 true, isCheckedDone true and the static
 * wintimer above zero. A timer idles at 0, is kicked to 1 and then climbs through ranges that pick
 * the rotation and scale change, and wraps back to 0 after 30. Any of the three flags being false
 * forces the timer to 0 each frame, which also holds rotation at zero.
 */
using UnityEngine;


[System.Serializable]
public class rotate : MonoBehaviour
{
    public float timer;
    public int smer = 1;
    public float starter;

    // Use this for initialization
    void  Start (){
        starter = Random.Range(700,1000);
        gameObject.transform.localScale= new Vector3 (12.0f,12.0f,12.0f);
    }
	
	// Update is called once per frame
	void  Update (){
		// Only the next statement is guarded: the timer climbs 10 units per second once non-zero,
		// so 0–5 lasts half a second (0.4 s when started from 1), 5–15 one second.
		if (timer > 0)
            // only increase the timer once it has already started
            // (so that we can use "timer == 0" as the initial state)
            timer += Time.deltaTime  * 10;
            
            if (timer > 0 && timer < 5)
            {
                // smer of 1 or -1 flips the fast spin direction.
                gameObject.transform.Rotate (Vector3.down * Time.deltaTime * 1000 * smer);
                gameObject.transform.localScale = gameObject.transform.localScale + new Vector3(Time.deltaTime,Time.deltaTime,Time.deltaTime);
            }

            if (timer > 5 && timer < 15)
            {
                gameObject.transform.Rotate (Vector3.up * Time.deltaTime * 100);
                gameObject.transform.localScale = gameObject.transform.localScale + new Vector3(-Time.deltaTime,-Time.deltaTime,-Time.deltaTime);
            }

            if (timer > 15 && timer < 20)
            {
                gameObject.transform.Rotate (Vector3.down * Time.deltaTime * 100);
                gameObject.transform.localScale = gameObject.transform.localScale + new Vector3(Time.deltaTime,Time.deltaTime,Time.deltaTime);
            }

            // Runs every frame from 20 to 30, so scale stays at 12 and smer is re-rolled for a
            // full second.
            if (timer > 20)
            {
                gameObject.transform.localScale= new Vector3 (12.0f,12.0f,12.0f);
                if ( gameObject.transform.rotation.eulerAngles.y < 0) gameObject.transform.Rotate (Vector3.up * Time.deltaTime * 100);
                if ( gameObject.transform.rotation.eulerAngles.y > 0) gameObject.transform.Rotate (Vector3.down * Time.deltaTime * 100);
                starter = Random.Range(700,1000);
                // Random.Range with ints returns 0 to 99, so 51–99 (49 values) gives 1 and the
                // other 51 give -1.
                if (Random.Range(0,100) > 50) smer = 1;
                else smer = -1;
            }

			if (timer >30)
				timer =0;

            if (GameObject.Find("Main Camera").GetComponent<spinjs>().stopwheel1 == false) timer =0;
            if (GameObject.Find("Main Camera").GetComponent<spinjs>().stopwheel2 == false) timer =0;
            if (GameObject.Find("Main Camera").GetComponent<spinjs>().stopwheel3 == false) timer =0;

            if (timer == 0) 
            {
                Quaternion rotation = gameObject.transform.rotation;
                rotation.eulerAngles = Vector3.zero;
                gameObject.transform.rotation = rotation;
            }

            // Setting 1 is needed because the increment above only runs once timer is already
            // above zero.
            if (timer == 0 && spinjs.wintimer > 0 && GameObject.Find("Main Camera").GetComponent<spinjs>().isCheckedDone == true) timer +=1;
}
}
