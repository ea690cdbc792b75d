/*
 * Keeps this object and its children alive across scene loads.
 */
using UnityEngine;

public class NeverDestroy : MonoBehaviour 
{
	void Awake()
	{
		DontDestroyOnLoad(transform);
	}
}
