/*
 * Toggles an assigned renderer via LoadingHide/LoadingUnHide messages; hidden at Start.
 */
using UnityEngine;

public class LoadingShowCL : MonoBehaviour
{
	public Renderer rend;
	
	void Start () 
	{
		rend.enabled = false;
	}

	void LoadingHide()
	{
		rend.enabled = false;
	}
	
	void LoadingUnHide(){
		rend.enabled = true;
	}
}
