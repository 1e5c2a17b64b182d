/*
 * Makes this character back away from the player on the ground plane while the player is in spider
 * form and under 5 units away.
 */
using UnityEngine;

public class ladies : MonoBehaviour {
	public Transform playerTransform;
	private Transform myTransform;
	public CharacterController controller;
	public int movementSpeed;
	private float timeToMeasureAgainst;
	public Polymorph player;
	
	// lady behaviour
	private int detectionRange = 10;
	private int attackRange = 1;
	
	void Awake()
	{
		myTransform = transform;
	}
	
	void Start () {
	
	}
	
	void Update () 
	{
		Chase ();
	}

public void Chase()
	{
		Vector3 direction = (playerTransform.position - myTransform.position);
		
		
		direction.Normalize ();
		direction *= -1;
		// Y is zeroed after normalizing, so with a height difference the step is slightly shorter
		// than movementSpeed per second.
		direction.y = 0;
		if(Vector3.Distance(playerTransform.position, myTransform.position) <5 && player.actualState == "spider")
		{print (direction);
			controller.Move (direction * movementSpeed * Time.deltaTime);
		}
	}
	
}
