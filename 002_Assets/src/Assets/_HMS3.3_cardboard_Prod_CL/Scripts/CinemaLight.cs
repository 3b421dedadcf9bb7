/*
 * Fades the CinemaLight light's intensity to 4 on TurnOnLight or to 0 on TurnOffLight, linearly
 * over 2 seconds, starting from the intensity it has when the message arrives.
 */
using UnityEngine;

public class CinemaLight : MonoBehaviour 
{
	Light cinemaLight;
	
	int fadeInt = 0;
	
	float fadeInTime = 2f;
	float fadeOutTime = 2f;
	float animationTime = 0f;
	
	float tempIntensity;
	float firstIntensity;
	float onIntensity = 4f;
	float offIntensity = 0f;
	
	void Start () 
	{
		fadeInt = 0;
		animationTime = 0f;
		fadeInTime = 2f;
		fadeOutTime = 2f;
		onIntensity = 4f;
		offIntensity = 0f;
		cinemaLight = GameObject.Find("CinemaLight").GetComponent<Light>();
	}
	
	void Update()
	{
	//Fade In&Out Light
		Debug.Log(fadeInt);
		if(fadeInt == 1){
			//fade in
			animationTime = animationTime + Time.deltaTime;
	
			// Starting from 0, after 1 s the intensity is (4 - 0) / 2 * 1 + 0 = 2.
			tempIntensity = ((onIntensity-firstIntensity)/fadeInTime)*animationTime + firstIntensity;
			cinemaLight.intensity = tempIntensity;
			
			if(animationTime >= fadeInTime){
				cinemaLight.intensity = onIntensity;
				fadeInt = 0;
			}
		}else if(fadeInt == -1){
			//fade out
			animationTime = animationTime + Time.deltaTime;
			
			tempIntensity = ((offIntensity-firstIntensity)/fadeOutTime)*animationTime + firstIntensity;
			cinemaLight.intensity = tempIntensity;
			Debug.Log(tempIntensity);
			// The final frame can pass fadeOutTime, so the intensity is set exactly to the end
			// value.
			if(animationTime >= fadeOutTime){
				cinemaLight.intensity = offIntensity;
				fadeInt = 0;
			}
		}
	}
	
	
	void TurnOffLight(){
		
		fadeInt = -1;
		animationTime = 0f;
		// Starting from the current intensity lets a fade reversed midway continue without a jump;
		// the full 2 seconds are used even for a short remaining distance.
		firstIntensity = cinemaLight.intensity;
	}
	
	void TurnOnLight(){
	
		fadeInt = 1;
		animationTime = 0f;
		firstIntensity = cinemaLight.intensity;
	}
}
