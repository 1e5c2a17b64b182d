using UnityEngine;


/// <summary>
/// Owns the five shape objects and the wardrobe flags. Exactly one shape object is active, and
/// actualState names it.
/// </summary>
public class Polymorph : MonoBehaviour {
	
	
	public GameObject human; 
	public GameObject dog; 
	public GameObject spider; 
	public GameObject turtle; 
	public GameObject dragon; 
	
	/// <summary>
	/// Holds "human", "dog", "spider", "turtle" or "dragon". MechanicTrigger, fireWall and ladies
	/// compare against these exact strings.
	/// </summary>
	public string actualState;
	public bool ignoreMePlease;
	public bool hide;
	public bool moving;
	
	
	//Does character have an adaptation to specified enviorement?
	public bool human_transform;
	public bool dog_transform;
	public bool spider_transform;
	public bool turtle_transform;
	public bool dragon_transform;
	
	// Use this for initialization
	void Start () 
	{
		// Every level starts in human shape, not hidden and not moving.
		human.SetActive(true);
		dog.SetActive(false);
		spider.SetActive(false);
		turtle.SetActive(false);
		dragon.SetActive(false);
		actualState = "human";
		hide = false;
		moving = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		PolimorphSelf ();
	}
	
	
	
	
	/// <summary>
	/// GetKey repeats the change every frame Space or H is held, which has no further effect once
	/// applied. Space is tested before H, so holding both picks the shape. If several flags are
	/// set, later blocks win: dragon over turtle over spider over dog.
	/// </summary>
	public void PolimorphSelf(){
		
		//Cuando ves el triger del perro y pulsas espacio te conviertes en perro, cuando pulsas h, vuelves a ser humano.
		if ( dog_transform == true && Input.GetKey(KeyCode.Space)) 
		{
			human.SetActive(false);
			dog.SetActive(true);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "dog";
		}
		

		else if (dog_transform == true && Input.GetKey(KeyCode.H)) 
		{
			human.SetActive(true);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "human";
		} 
		
		// Bucle que comprueba si se ha encontrado el trigger de la araña, y se ha pulsado espacio, para converitrse en araña, o si no humano con h.
		if ( spider_transform == true && Input.GetKey(KeyCode.Space)) 
		{
			human.SetActive(false);
			dog.SetActive(false);
			spider.SetActive(true);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "spider";
		}

		else if (spider_transform == true && Input.GetKey(KeyCode.H)) 
		{
			human.SetActive(true);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "human";
		}
		
		// Bucle que comprueba si se ha encontrado el trigger de la tortuga, y se ha pulsado espacio, para converitrse en tortuga, o si no humano con h.
		if ( turtle_transform == true && Input.GetKey(KeyCode.Space)) 
		{
			human.SetActive(false);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(true);
			dragon.SetActive(false);
			actualState = "turtle";
		}
		
		else if (turtle_transform == true && Input.GetKey(KeyCode.H)) 
		{
			human.SetActive(true);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "human";

		}
		
		// Bucle que comprueba si se ha encontrado el trigger del dragon, y se ha pulsado espacio, para converitrse en dragon, o si no humano con h.
		if ( dragon_transform == true && Input.GetKey(KeyCode.Space)) 
		{
			human.SetActive(false);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(true);
			actualState = "dragon";
		}
		
		else if (dragon_transform == true && Input.GetKey(KeyCode.H)) 
		{
			human.SetActive(true);
			dog.SetActive(false);
			spider.SetActive(false);
			turtle.SetActive(false);
			dragon.SetActive(false);
			actualState = "human";
		}

		
	}
	
	
	
	// Metodo on trigger. Detecta si el player esta dentro de la colision
	//Cuando el player esta dentro podemos cambiar la forma
	void OnTriggerEnter(Collider trigger)
	{
		
		// Each wardrobe tag sets only its own flag. Flags are cleared in OnTriggerExit.
		string object_tag = trigger.gameObject.tag;
		print (object_tag); 
		if(object_tag == "wardrobe_human")
		{
			human_transform=true;
		
		}

		if(object_tag == "wardrobe_dog")
		{
			dog_transform=true;
		}
		
		if(object_tag == "wardrobe_spider")
		{
			spider_transform=true;
		}
		
		if(object_tag == "wardrobe_turtle")
		{
			turtle_transform=true;
		}
		
		if(object_tag == "wardrobe_dragon")
		{
			dragon_transform=true;
		}
	}
	
	
	
	/// <summary>
	/// Leaving any wardrobe clears all five flags, so changing shape or returning to human needs
	/// the player inside a wardrobe trigger.
	/// </summary>
	void OnTriggerExit(Collider trigger)
	{

		string object_tag = trigger.gameObject.tag;
		if(object_tag == "wardrobe_human" || object_tag == "wardrobe_dog" || object_tag == "wardrobe_spider" ||object_tag == "wardrobe_turtle" ||object_tag == "wardrobe_dragon")
		{
			human_transform=false;
			dog_transform=false;
			spider_transform=false;
			turtle_transform=false;		
			dragon_transform=false;
			
		}

	}

}
