/*
 * On image-button click, plays the click sound, passes screenShotPanel to FadeIn with 0.001f, then
 * records it as the current panel.
 */
using UnityEngine;

public class ScreenShotDetails : MonoBehaviour {
	
	public FadeInOut fadeInOut;
	
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	
	public SoundCtrl soundCtrl;
	
	public GameObject screenShotPanel;

	public void OnClickImageButton(){
		
		soundCtrl.ClickPlay();
		
		
		fadeInOut.FadeIn(screenShotPanel, 0.001f);
		
		currentPanelDistinguisher.CurrentPanelIs( screenShotPanel );		
		
	
	}
	
}
