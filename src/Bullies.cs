/*
 * Moves this character with its CharacterController each frame: toward the player while
 * player.hide is false and the player is within detectDist, and away while hiding and within 10
 * units.
 */
using UnityEngine;

public class Bullies : MonoBehaviour {
	
	private Animator animator;
	public GameObject bully;
	private bool alive;
	private bool onActivity;
	public float animationTime;
	private int lastActivity;
	private int activity;
	public Polymorph player;
	public float movementSpeed;
	private float timeToMeasureAgainst;
	public Transform playerTransform;
	
	
	// Movement
	private int rotationSpeed = 3;
	
	// lady behaviour
	private int detectionRange = 10;
	private int attackRange = 1;


	private Transform myTransform;
	
	/// <summary>
	/// Pursuit radius when the player is not hiding; the retreat check while hiding uses
	/// detectionRange instead.
	/// </summary>
	public float detectDist = 15f;
	
	public CharacterController controller;

	void Awake()
	{
		myTransform = transform;
	}

	void Start () 
	{
		animator = bully.GetComponent<Animator>();

	}
	
	void Update () 
	{
		Chase ();
	}

	public void Chase()
	{
		float distance = Vector3.Distance(playerTransform.position, myTransform.position);

		var dir_x = (playerTransform.position.x - myTransform.position.x);
		var dir_z = (playerTransform.position.z - myTransform.position.z);
		
				
		// The step is the raw offset scaled by speed and frame time, so it grows with distance: 10
		// units off on x, movementSpeed 2 and deltaTime 0.02 give a 0.4 step. The next line clears
		// vertical motion.
		Vector3 movement = new Vector3 (dir_x * Time.deltaTime * movementSpeed, 4.92f, dir_z * Time.deltaTime * movementSpeed);
		movement.y = 0;
		
		Vector3 lookDirection = (playerTransform.position - myTransform.position);
		
		lookDirection.Normalize ();
		lookDirection.y = 0;
		

		if (distance < detectDist && !player.hide)
		{
			
			print (distance);
			controller.Move (movement);
		}
		else if(distance < detectionRange && player.hide)
		{
			lookDirection *= -1;
			movement *= -1;
			controller.Move (movement);
			
		}
		

	}
}
