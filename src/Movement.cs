/*
 * Moves the player object with W, A, S and D along its local axes at movementSpeed units per
 * second unless Polymorph.hide is set. It keeps Polymorph.moving in step with the keys and turns
 * the shine particles on while inside any wardrobe trigger.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	public GameObject player;
	public float movementSpeed;
	public BoxCollider playerCollider;
	public Polymorph polymorph;
	public ParticleSystem shine;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		PlayerMovement ();

	}



	// Metodo de movimiento del jugador principal, personaje base
	public void PlayerMovement()
	{
		if ( Input.GetKey(KeyCode.A) && !polymorph.hide) 
		{
				polymorph.moving = true;			
				// The keys are independent ifs, so W and D together move diagonally at about 1.41
				// times movementSpeed.
				player.transform.Translate (Vector3.left * movementSpeed * Time.deltaTime);
		}

		if ( Input.GetKey(KeyCode.D) && !polymorph.hide) 
		{
				polymorph.moving = true;	
				player.transform.Translate (Vector3.right * movementSpeed * Time.deltaTime);
		}

		if ( Input.GetKey(KeyCode.W) && !polymorph.hide) 
		{
				polymorph.moving = true;	
				player.transform.Translate (Vector3.forward * movementSpeed * Time.deltaTime);
		}

		if ( Input.GetKey(KeyCode.S) && !polymorph.hide) 
		{
				polymorph.moving = true;	
				player.transform.Translate (Vector3.back * movementSpeed * Time.deltaTime);
		}
		



        // Any single release clears moving even while another key is held; with A held and D
        // released, moving is false for that frame and is set again by the A check on the next.
        if ( Input.GetKeyUp(KeyCode.A))
        {
			polymorph.moving = false;	

		}

        if ( Input.GetKeyUp(KeyCode.D))
        {
			polymorph.moving = false;	

		}

        if ( Input.GetKeyUp(KeyCode.W))
        {
			polymorph.moving = false;	

		}

        if ( Input.GetKeyUp(KeyCode.S))
        {
			polymorph.moving = false;	

		}
		
	}


	
	
	
	void OnTriggerExit(Collider trigger){
		
		
		
		string object_tag = trigger.gameObject.tag;
		if(object_tag == "wardrobe_human" || object_tag == "wardrobe_dog" || object_tag == "wardrobe_spider" ||object_tag == "wardrobe_turtle" ||object_tag == "wardrobe_dragon")
		{
			shine.enableEmission=false;
			
			
		}
		
	}
	
	
	
	
	void OnTriggerEnter(Collider trigger)
	{
		
		string object_tag = trigger.gameObject.tag;
		if(object_tag == "wardrobe_human" || object_tag == "wardrobe_dog" || object_tag == "wardrobe_spider" ||object_tag == "wardrobe_turtle" ||object_tag == "wardrobe_dragon")
		{
			shine.enableEmission=true;
		}
		
	}


}
