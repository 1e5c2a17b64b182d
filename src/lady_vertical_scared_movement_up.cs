using UnityEngine;
using System.Collections;

/// <summary>
/// Pushes the lady forward while playerTrigger stays inside, then clears the animation flag one
/// second after exit.
/// </summary>
public class lady_vertical_scared_movement_up: MonoBehaviour{
    public GameObject lady;

    private Animator animator;
    private int movementSpeed;

    // Use this for initialization
    void Start () {
		animator = lady.GetComponent<Animator>(); //Capturamos la animacion del gameobject padre
		movementSpeed = 9;
	}
	
	// Update is called once per frame
	void Update () {
	}

    ////ANIMATION TRIGGER
    private void OnTriggerStay(Collider trigger){

        string collidedTag = trigger.gameObject.tag;
        if(collidedTag == "playerTrigger"){
            animator.SetBool("lady_vertical_scared_movement_up", true); //Cambiamos el estado de la animacion al entrar en el trigger
            // Frame-rate scaled, so 9 units per second gives about 0.15 units per step at 60 fps.
            lady.transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime); //Mueve el gameobject hacia adelante
        }

    }
    private void OnTriggerExit(Collider trigger){

        string collidedTag = trigger.gameObject.tag;

        if(collidedTag == "playerTrigger"){
            // Each exit starts a separate coroutine, so repeated exits within a second stack
            // steps.
            StartCoroutine("animationStay");
        }
	}
    /// <summary>
    /// Called by its string name, so renaming it breaks the call silently.
    /// </summary>
    public IEnumerator animationStay(){
        yield return new WaitForSeconds(1);
        lady.transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime); //Mueve el gameobject hacia adelante
        animator.SetBool("lady_vertical_scared_movement_up", false);//Cambiamos el estado de la animacion al salir del trigger
    }

    
}
