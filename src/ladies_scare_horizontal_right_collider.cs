using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the lady sideways away from the player while an object tagged playerTrigger stays in this
/// trigger, and stops her animation one second after it leaves.
/// </summary>
public class ladies_scare_horizontal_right_collider: MonoBehaviour{
    public GameObject lady;

    private Animator animator;
    private int movementSpeed;

    void Start () {
		animator = lady.GetComponent<Animator>(); //Capturamos la animacion del gameobject padre
		movementSpeed = 9;
	}
	
	void Update () {
        // Runs every frame, so while the player is to the right the scale is set from this
        // object's scale, not toggled on the lady's.
        if(GameObject.FindGameObjectWithTag("Player").transform.position.x > lady.transform.position.x){
            Flipper();
        }
	}

    ////ANIMATION TRIGGER
    private void OnTriggerStay(Collider trigger){

        string collidedTag = trigger.gameObject.tag;

        if(collidedTag == "playerTrigger"){
            animator.SetBool("lady_scary_horizontal_movement", true); //Cambiamos el estado de la animacion al entrar en el trigger
            // Step size is movementSpeed times Time.deltaTime, so at 9 units per second a 60 fps
            // frame moves about 0.15 units.
            if(GameObject.FindGameObjectWithTag("Player").transform.position.x > lady.transform.position.x){
                lady.transform.Translate(Vector3.left * movementSpeed * Time.deltaTime); //Mueve el gameobject a la izquierda
            }else{
                lady.transform.Translate(Vector3.right * movementSpeed * Time.deltaTime); //Mueve el gameobject a la derecha
            }
        }
    }
    private void OnTriggerExit(Collider trigger){

        string collidedTag = trigger.gameObject.tag;

        if(collidedTag == "playerTrigger"){
            StartCoroutine("animationStay");
        }
	}
    /// <summary>
    /// Started by name as a string, so renaming this method breaks StartCoroutine without a compile
    /// error.
    /// </summary>
    public IEnumerator animationStay(){
        yield return new WaitForSeconds(1);
        // Runs once after the wait, so this is a single one-frame step of about 0.15 units at 60
        // fps, not continuous motion.
        lady.transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime); //Mueve el gameobject hacia adelante
        animator.SetBool("lady_scary_horizontal_movement", false);//Cambiamos el estado de la animacion al salir del trigger
    }

    public void Flipper(){
        // Reads this object's localScale but writes the lady's, so the lady's result depends on
        // this object's scale.
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        lady.transform.localScale = theScale;

    }
    
}
