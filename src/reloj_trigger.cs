using UnityEngine;

/// <summary>
/// Speeds up the clock animation while any collider is inside this trigger.
/// </summary>
public class reloj_trigger: MonoBehaviour{

    public GameObject clockAnimator;

	void Start () {
	}
	
	void Update () {
	}

    /// <summary>
    /// Not filtered by tag, so any collider entering sets fast_time.
    /// </summary>
    private void OnTriggerEnter(Collider other){
        print (other.tag);
        clockAnimator.GetComponent<Animator>().SetBool("fast_time", true);
    }

    /// <summary>
    /// Any collider leaving clears fast_time, even if others remain inside.
    /// </summary>
    private void OnTriggerExit(Collider other){
        clockAnimator.GetComponent<Animator>().SetBool("fast_time", false);
    }

}
