/*
 * Turtle form that hides in its shell: Space toggles polymorph.hide and the turtle_hide flag, and
 * entering a trigger_reloj collider with Space held hides it and sets MrSnuggle's kill_snuggle.
 */
using UnityEngine;

public class Player_Turtle : Player {
	
	public Animator MrSnuggle;
	public Animator Tree;

	void Awake()
	{
		// Awake runs once, so this acts only if Space was released in the frame the component
		// first wakes.
		if(Input.GetKeyUp(KeyCode.Space)){
			polymorph.ignoreMePlease = false;
			animator.SetBool("turtle_hide",false);
		}
	}


	void Update () {
		this.Movement ();
		IgnoreMePlease ();


		if(this.type == "Player_Dragon")
		{
			fireResistance=true;
		}
		else
		{
			fireResistance= false;
		}
	}

	private void IgnoreMePlease(){
		print ("Ignore");
		// Hiding starts only when polymorph.moving is false; unhiding has no such check.
		if (Input.GetKeyDown (KeyCode.Space) && polymorph.ignoreMePlease == false && polymorph.moving == false) {
						polymorph.ignoreMePlease = true;
						animator.SetBool ("turtle_hide", true);
						polymorph.hide = true;
				} else if (Input.GetKeyDown (KeyCode.Space) && polymorph.ignoreMePlease == true) {
								polymorph.ignoreMePlease = false;
								animator.SetBool ("turtle_hide", false);
								polymorph.hide = false;
						}
	}

	private void OnTriggerEnter(Collider other)
	{
		
		// GetKey holds in every physics step while Space is down, so this fires when the turtle
		// enters the trigger with Space held.
		if( Input.GetKey (KeyCode.Space) && other.tag=="trigger_reloj")
		{
				polymorph.ignoreMePlease = true;
				animator.SetBool("turtle_hide",true);		
				polymorph.hide = true;
				MrSnuggle.SetBool("kill_snuggle", true);
		}
	}

	
	
	
}
