/*
 * Sets the clock Animator's fast_time flag whenever any collider enters, and counts entries so the
 * exit handler can tell when the trigger is empty.
 */
using UnityEngine;

public class reloj_trigger: MonoBehaviour{

    public GameObject clockAnimator;
    private int inside;

	void Start () {
	}
	
	void Update () {
	}

    private void OnTriggerEnter(Collider other){
        print (other.tag);
        // Every collider is counted, whatever its tag, because the exit handler decrements this
        // same counter.
        inside++;
        clockAnimator.GetComponent<Animator>().SetBool("fast_time", true);
    }

    /// <summary>
    /// The last collider leaving clears fast_time.
    /// </summary>
    private void OnTriggerExit(Collider other){
        if (--inside == 0)
            clockAnimator.GetComponent<Animator>().SetBool("fast_time", false);
    }

}
