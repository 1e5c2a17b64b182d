using UnityEngine;

public class fireWall : MonoBehaviour
{
	public Polymorph polymorph;
	public GameObject player;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Reloads the current scene on contact unless the player is in dragon shape.
		if ((other.tag == "playerTrigger")&& polymorph.actualState!="dragon") 
		{		
				Application.LoadLevel(Application.loadedLevel);
		}
	}
}
