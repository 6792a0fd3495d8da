/*
 * Re-enables the collider on every airlock part once an object tagged Player leaves this object's
 * trigger volume.
 */
using UnityEngine;

public class AirlockController : MonoBehaviour
{	
	public GameObject[] airlockParts;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}

	void OnTriggerExit(Collider Other)
	{
		if (Other.CompareTag("Player") == true)
			{
				for(int i = 0; i < airlockParts.Length; i++)
				{
					airlockParts[i].GetComponent<Collider>().enabled = true;
				}
			}
	}
}
