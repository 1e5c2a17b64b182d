/*
 * Each frame casts a ray from this object to the object named Player and fades every layer-8
 * collider in between to 30% alpha, restoring any faded object once it no longer blocks the view.
 */
using UnityEngine;
using System.Collections.Generic;

public class FadeWalls : MonoBehaviour {
	
	int layerMask ;
	Transform lastObject;
	public List <Transform> hiddenObjects;
	// Use this for initialization
	void Start () 
	{
		// Mask with only bit 8 set, so RaycastAll ignores every other layer.
		layerMask = 1<<8;//8th layer
	}
	public void SetAlpha(Material material,float value)
	{
		Color temp = material.color;
		temp.a = value;
		material.color = temp;
	}

	void Update () 
	{
		Debug.DrawLine (transform.position, GameObject.Find("Player").transform.position, Color.red);
		RaycastHit[] hits;
		Vector3 directionToPlayer = GameObject.Find ("Player").transform.position - transform.position;
		float lenght=  directionToPlayer.magnitude; 
		hits = Physics.RaycastAll (transform.position,directionToPlayer,lenght, layerMask);
		for (int i=0; i<hits.Length;++i)
		{
			Transform hitObject = hits[i].transform;
			if(!hiddenObjects.Contains(hitObject))
			{
				hiddenObjects.Add(hitObject);
				SetAlpha(hitObject.renderer.material,0.3f);
			}	
		}
		for(int i=0; i<hiddenObjects.Count; ++i)
		{
			bool wasFound=false;
			for(int j=0; j<hits.Length;++j)
			{
				if(hits[j].transform == hiddenObjects[i])
				{
					wasFound = true;
					break;
				}
			}
			if(!wasFound)
			{
				Transform hiddenObject = hiddenObjects[i];
				SetAlpha(hiddenObject.renderer.material,1.0f);
				hiddenObject.renderer.enabled = true;
				hiddenObjects.RemoveAt(i);
				// Steps back after RemoveAt so the element shifted into slot i is still checked.
				--i;
			}
		}
	}
}
