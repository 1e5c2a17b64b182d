/*
 * Clicking this object's collider loads the scene at build index 1.
 */
using UnityEngine;

public class iniciar_juego : MonoBehaviour {
	public Animator begin;
	
	
	void Start () 
	{
	
	}

	
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
		Application.LoadLevel(1);
		
	}
}
