/*
 * Runs a form-specific interaction while the player stands in this trigger. Update sees Space
 * pressed, and ActivateMechanic picks the action by ActualMechanic, acting only if
 * Polymorph.actualState names the required form. Pull parents this object to the player until
 * Space is released or the player leaves, and push lets datRigid simulate until StopMechanic makes
 * it kinematic again. Climb runs a coroutine, and while isClimbing is set both Update and
 * OnTriggerStay return early.
 */
using UnityEngine;
using System.Collections;

public class MechanicTrigger : MonoBehaviour {
	public enum Ability
	{
		scent,
		dig,
		pull,
		climb,
		push,
		time

	};

	public bool isPulling;
	public GameObject ScentObject;
	public Transform TeleportTo;
	public Polymorph ActualPlayer;
	public Rigidbody datRigid;
	public Transform[] ClimbPoints;
	private bool isClimbing;
	private bool playerInside;
	public Ability ActualMechanic;

	void Start () 
	{
		// Replaces any Inspector value with the Polymorph on the object named Player.
		ActualPlayer = GameObject.Find ("Player").GetComponent<Polymorph> ();
	}
	
	public void ActivateMechanic()
	{
		Debug.Log (" mechanic type: " + ActualMechanic);
		switch (ActualMechanic) 
		{
				case Ability.scent: 
				{
					if (ActualPlayer.actualState == "dog") 
					{
					    AppearObjects ();
					}
					
					break;
				}
				
				case Ability.dig:
				{
					if (ActualPlayer.actualState == "dog") 
					{	GameObject.Find("Player").GetComponent<Transform>().position = TeleportTo.transform.position;
					}
					break;
				}
				
				case Ability.pull:
				{
					if (ActualPlayer.actualState == "dog") 
					{
					this.gameObject.transform.parent = GameObject.Find("Player").GetComponent<Transform>();
					    isPulling = true;
					}
					break;
				}
				
				case Ability.climb:
				{
					if (ActualPlayer.actualState == "spider") 
					{
						isClimbing = true;
						StartClimb ();
					}
					break;
				}
				
				case Ability.push:
				{
					if (ActualPlayer.actualState == "turtle") 
	 				{
						datRigid.isKinematic = false;
					}
					
					break;
				}
				
				case Ability.time:
				{
					break;
				}
		}
		
		
		
	}
	
	
	
	
	public void OnTriggerStay(Collider other)
	{
		//if its climbing, return
		if(isClimbing)
		{
			return;
		}
		
		if(other.name == "Player")
		{
			// Space is read in Update: a physics step can miss its key-down frame or see it twice.
			playerInside = true;
		}
		else
		{
			return;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if(other.name == "Player")
		{
			playerInside = false;
			StopMechanic();
		}
	}

	private void AppearObjects () 
	{
		// Toggles rather than shows, so a second Space press hides the scent object again.
		ScentObject.SetActive (!ScentObject.activeSelf);

	}

	private void StartClimb()
	{
		StartCoroutine (climbing ());
	}

	private IEnumerator climbing()
	{
		foreach (Transform trns in ClimbPoints) 
		{
			GameObject.Find("Player").GetComponent<Transform>().position = trns.transform.position;
			// Moves the player to each point in array order, half a second apart; three points
			// take 1.5 seconds before isClimbing clears.
			yield return new WaitForSeconds (0.5f);
		}
		
		isClimbing = false;
	}

	public void StopMechanic()
	{
		if(isPulling)
		{
			isPulling = false;
			this.gameObject.transform.parent = null;
		}

		if(datRigid != null)
		{
			// Returns the rigidbody to kinematic so it stops responding to physics once the
			// mechanic stops.
			datRigid.isKinematic = true;
		}
	}


	void Update () 
	{
		if(isClimbing)
		{
			return;
		}
		
		if(playerInside && Input.GetKeyDown(KeyCode.Space))
		{
			ActivateMechanic ();
		}
		
		if (Input.GetKeyUp (KeyCode.Space) && isPulling) 
		{
			StopMechanic();
		}
	}
}
