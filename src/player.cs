/*
 * Base behaviour for each form. Start stores the concrete class name of the Player on character as
 * type. Update then sets that form's walking animator flags from W, A, S and D, and sets
 * fireResistance only for Player_Dragon. Movement raises one flag per held key for the matching
 * form and, on release, clears that direction's flag for all five forms. Flipper mirrors the
 * character when the horizontal key changes.
 */
using UnityEngine;
                 
public class Player : MonoBehaviour {
	 // Transformation Section
	public GameObject character;
	public Animator animator;
	/// <summary>
	/// Set in Start to a class name such as Player_Dog; every form check compares against these
	/// strings, so a renamed subclass no longer matches any branch.
	/// </summary>
	public string type;
	/// <summary>
	/// Starts at A, so the first A press doesn't flip and the first D press does.
	/// </summary>
	public KeyCode lastKeyCode;
	public Polymorph polymorph;
	public bool fireResistance;

	// Use this for initialization
	void Start () 
	{
		// GetComponent<Player> returns the derived component, so GetType gives its own class name,
		// not Player.
		type = character.GetComponent<Player>().GetType().ToString();
		print(type);
		animator = character.GetComponent<Animator>();
		lastKeyCode = KeyCode.A;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		this.Movement ();

		// Only the dragon form gets fire resistance, and this is rechecked every frame.
		if(this.type == "Player_Dragon")
		{
			fireResistance=true;
		}
		else
		{
			fireResistance= false;
		}
	}


	public void Movement()
	{
		// Flags are set every frame the key is held; A and W together raise both a horizontal and
		// a vertical flag.
		if ( Input.GetKey(KeyCode.A)) 
		{
			
			Flipper (KeyCode.A);
			if(type == "Player_Dog")
			{
				animator.SetBool("dog_walking_horizontal", true);
			}
			if(type == "Player_Spider")
			{
				animator.SetBool ("spider_walking_horizontal", true);
			}
			if(type == "Player_Turtle")
			{
				animator.SetBool ("turtle_walking_horizontal", true);
			}
			if (type == "Player_Dragon")
			{
				animator.SetBool ("dragon_walking_horizontal", true);
			}	
			if(type == "Player_Human")
			{
				animator.SetBool("human_walking_horizontal", true);
			}
		}
		
		if ( Input.GetKey(KeyCode.D)) 
		{
			Flipper (KeyCode.D);

			
			if(type == "Player_Dog")
			{
				animator.SetBool("dog_walking_horizontal", true);
			}
			if(type == "Player_Spider")
			{
				animator.SetBool ("spider_walking_horizontal", true);
			}
			if(type == "Player_Turtle")
			{
				animator.SetBool ("turtle_walking_horizontal", true);
			}
			
			if (type == "Player_Dragon")
			{
				animator.SetBool ("dragon_walking_horizontal", true);
			}
			
			if(type == "Player_Human")
			{
				animator.SetBool("human_walking_horizontal", true);
			}
		}
		
		if ( Input.GetKey(KeyCode.W)) {
			
			if(type == "Player_Human")
			{
				animator.SetBool("human_walking_vertical_up", true);
			}
			if(type == "Player_Dog")
			{
				animator.SetBool("dog_walking_vertical_up", true);
			}
			if(type == "Player_Spider")
			{
				animator.SetBool ("spider_walking_vertical_up", true);
			}			
			if(type == "Player_Turtle")
			{
				animator.SetBool ("turtle_walking_vertical_up", true);
			}			
			
			
			if (type == "Player_Dragon")
			{
				animator.SetBool ("dragon_walking_vertical_up", true);
			}
			
		}
		
		if ( Input.GetKey(KeyCode.S)) {
			
			if(type == "Player_Human")
			{
				animator.SetBool("human_walking_vertical_down", true);
			}
			if(type == "Player_Dog")
			{
				animator.SetBool("dog_walking_vertical_down", true);
			}
			
			if(type == "Player_Spider")
			{
				animator.SetBool ("spider_walking_vertical_down", true);
			}
			if(type == "Player_Turtle")
			{
				animator.SetBool ("turtle_walking_vertical_down", true);
			}
			
			if (type == "Player_Dragon")
			{
				animator.SetBool ("dragon_walking_vertical_down", true);
			}
			
		}
		
		
		
		
		// Release clears the horizontal flag for all five forms, not only the current one.
		if ( Input.GetKeyUp(KeyCode.A)){
			
			animator.SetBool("dog_walking_horizontal", false);
			animator.SetBool ("spider_walking_horizontal", false);
			animator.SetBool ("turtle_walking_horizontal", false);
			animator.SetBool ("dragon_walking_horizontal", false);
			animator.SetBool("human_walking_horizontal", false);
			
		}
		
		if ( Input.GetKeyUp(KeyCode.D)){
			
			animator.SetBool("dog_walking_horizontal", false);
			animator.SetBool ("spider_walking_horizontal", false);
			animator.SetBool ("turtle_walking_horizontal", false);
			animator.SetBool ("dragon_walking_horizontal", false);
			animator.SetBool("human_walking_horizontal", false);
		}
		
		if ( Input.GetKeyUp(KeyCode.W)){
			
			animator.SetBool("human_walking_vertical_up", false);
			animator.SetBool("dog_walking_vertical_up", false);
			animator.SetBool ("spider_walking_vertical_up", false);
			animator.SetBool ("turtle_walking_vertical_up", false);
			animator.SetBool ("dragon_walking_vertical_up", false);
			
			
		}
		
		if ( Input.GetKeyUp(KeyCode.S)){
			
			animator.SetBool("human_walking_vertical_down", false);
			animator.SetBool("dog_walking_vertical_down", false);
			animator.SetBool ("spider_walking_vertical_down", false);
			animator.SetBool ("turtle_walking_vertical_down", false);
			animator.SetBool ("dragon_walking_vertical_down", false);
		}		
	}



	public void Flipper (KeyCode keyCode)
	{
		
		
		// Flips only when the horizontal key differs from the last one: the sequence A, A, D, A
		// flips on the D and on the A after it.
		if (keyCode != lastKeyCode) 
		{
			lastKeyCode = keyCode;
			
			// Flip Code
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			// Reads this object's scale and writes character's, so the result toggles only when
			// they are the same object.
			character.transform.localScale = theScale;
		}
	}

}
