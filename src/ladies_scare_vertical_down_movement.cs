using UnityEngine;
using System.Collections;

/// <summary>
/// Pushes the lady backward each physics step while playerTrigger stays inside, then resets her
/// animation one second after it exits.
/// </summary>
public class ladies_scare_vertical_down_movement: MonoBehaviour{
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
            animator.SetBool("lady_vertical_scared_movement_down", true); //Cambiamos el estado de la animacion al entrar en el trigger
            // Translate uses the lady's local axes, so back follows her rotation rather than world
            // space.
            lady.transform.Translate(Vector3.back * movementSpeed * Time.deltaTime); //Mueve el gameobject hacia atras
        }

    }
    private void OnTriggerExit(Collider trigger){

        string collidedTag = trigger.gameObject.tag;

        if(collidedTag == "playerTrigger"){
            // Each exit starts a new coroutine; several exits within a second each run their own
            // delayed step.
            StartCoroutine("animationStay");
        }
	}
    /// <summary>
    /// Invoked by its string name, so the method name must match the call.
    /// </summary>
    public IEnumerator animationStay(){
        yield return new WaitForSeconds(1);
        lady.transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime); //Mueve el gameobject hacia adelante
        animator.SetBool("lady_vertical_scared_movement_down", false);//Cambiamos el estado de la animacion al salir del trigger
    }

    
}
