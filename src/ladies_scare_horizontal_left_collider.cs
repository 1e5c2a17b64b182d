/*
 * Slides the lady sideways at 9 units per second while the player's trigger stays in this
 * collider, left in her local space when the player is to her right and right otherwise, and
 * drives her scare animation flag.
 */
using UnityEngine;
using System.Collections;

public class ladies_scare_horizontal_left_collider : MonoBehaviour {

	public GameObject lady;
	private Animator animator;
	private int movementSpeed;

	// Use this for initialization
	void Start () 
	{
		animator = lady.GetComponent<Animator> ();
		movementSpeed = 9;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.FindGameObjectWithTag("Player").transform.position.x > lady.transform.position.x)
		{
			Flipper ();
		}

	}

	void OnTriggerStay(Collider trigger)
	{
		
		string object_tag = trigger.gameObject.tag;
		if(object_tag == "playerTrigger")
		{
			animator.SetBool("lady_scary_horizontal_movement", true);
			if(GameObject.FindGameObjectWithTag("Player").transform.position.x> lady.transform.position.x)
			{
			lady.transform.Translate (Vector3.left * movementSpeed * Time.deltaTime);
			}

			else
			{
				lady.transform.Translate (Vector3.right * movementSpeed * Time.deltaTime);
			}
		}
	}
	
	void OnTriggerExit(Collider trigger)
	{
		
		
		string object_tag = trigger.gameObject.tag;
		if(object_tag == "playerTrigger")
		{
			StartCoroutine("animationStay");
		}
		
	}

	public IEnumerator animationStay()
	{
		yield return new WaitForSeconds (1);


		// Runs one second after exit: a single frame's step forward, then the flag is cleared.
		lady.transform.Translate (Vector3.forward * movementSpeed * Time.deltaTime);
		animator.SetBool ("lady_scary_horizontal_movement", false);
	}


	public void Flipper ()
	{
		// Flip Code
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		// Reads this component's scale but writes the lady's, so where they are different objects
		// each call sets the same mirrored value instead of toggling.
		lady.transform.localScale = theScale;
	}

}
