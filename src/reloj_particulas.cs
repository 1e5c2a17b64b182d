using UnityEngine;

/// <summary>
/// Emits clock particles only while an object tagged Player is inside this trigger.
/// </summary>
public class reloj_particulas : MonoBehaviour {
	public ParticleSystem particulasReloj;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	void OnTriggerEnter (Collider other){
		if(other.tag == "Player"){
			particulasReloj.enableEmission = true;
		}
		
	}
	/// <summary>
	/// Only Player exits stop emission, matching the enter check.
	/// </summary>
	void OnTriggerExit (Collider other){
		if(other.tag == "Player"){
			particulasReloj.enableEmission = false;
		}
	}
	
}
