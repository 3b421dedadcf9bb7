/*
 * Menu button that opens the language list. When the cursor enters, the button brightens and
 * enlarges, sends FocousOUT to the VolumeSetting object and reveals LanguageBundle with its three
 * labels filled. There is no exit handler, so the list stays open until this object itself
 * receives FocousOUT, which fades the button back and hides and blanks the list. fadeInt picks the
 * tween Update runs: 1 fades in, -1 fades out, 0 is idle.
 */
using UnityEngine;

public class Language : MonoBehaviour {
	
	int fadeInt;

	float animationTime;

	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;

	
	// obj position & scale
	Vector3 buttonScale;
	
	// texture opacity
	Renderer rend;
	Color tempColor;
	/// <summary>
	/// Colour and scale at the moment a tween starts. Each tween interpolates from these, so a
	/// fade-out that begins during a fade-in continues from wherever the button had reached.
	/// </summary>
	Color firstColor;

	Vector3 tempScale;
	Vector3 firstScale;


	GameObject volumeSetting;
	GameObject languageBundle;
	
	// Use this for initialization
	void Start () {
		
		this.fadeInt = 0;

		this.animationTime = 0;

		this.fadeInTime = 0.1f;
		this.fadeOutTime = 0.15f;

		this.scaleTimes = 1.2f;
		
		// set texture opacity
		this.buttonScale = transform.localScale;
		this.tempScale = this.buttonScale;
		this.rend = GetComponent<Renderer>();
		this.rend .enabled = true;
		this.tempColor = rend.material.color;
		this.tempColor.a = 0.3f;
		this.rend .material.color = tempColor;

		volumeSetting = GameObject.Find ("VolumeSetting");

		languageBundle = GameObject.Find ("LanguageBundle");
		// Zero scale keeps the language list invisible until the cursor enters this button.
		languageBundle.transform.localScale = new Vector3 (0, 0, 0);

		GameObject.Find ("enT").GetComponent<TextMesh> ().text = " ";
		GameObject.Find ("krT").GetComponent<TextMesh> ().text = " ";
		GameObject.Find ("cnT").GetComponent<TextMesh> ().text = " ";

	

	}
	
	// Update is called once per frame
	void Update () {
		

		// fadeIn
		if (this.fadeInt == 1) {
			this.animationTime += Time.deltaTime;

			// Alpha rises linearly from its value at the start to 0.8 over fadeInTime; starting at
			// 0.3, after 0.05 s it is (0.5 / 0.1) * 0.05 + 0.3 = 0.55.
			this.tempColor.a = ((0.8f - this.firstColor.a) / this.fadeInTime ) * this.animationTime + this.firstColor.a;
			this.rend.material.color = this.tempColor;

			// Only x and y grow, toward 1.2 times the original scale, and z is left unchanged;
			// with original x 1 and 0.05 s elapsed, x = (0.2 / 0.1) * 0.05 + 1 = 1.1.
			this.tempScale.x = ((this.buttonScale.x * this.scaleTimes - this.firstScale.x) / this.fadeInTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y * this.scaleTimes - this.firstScale.y) / this.fadeInTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;

			

			// Alpha is set to exactly 0.8 because the last frame can run past fadeInTime and carry
			// the value beyond it.
			if(this.animationTime >= this.fadeInTime){
				this.tempColor.a = 0.8f;
				this.rend.material.color = this.tempColor;
				this.fadeInt = 0;
			}


		} 
		else if (this.fadeInt == -1) {
			
			this.animationTime += Time.deltaTime;

			this.tempColor.a = ((0.3f - this.firstColor.a) / this.fadeOutTime ) * this.animationTime + this.firstColor.a;
			this.rend.material.color = this.tempColor;

			// The fade-out heads back to the scale captured in Start and to alpha 0.3, over a
			// longer 0.15 s.
			this.tempScale.x = ((this.buttonScale.x - this.firstScale.x) / this.fadeOutTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y - this.firstScale.y) / this.fadeOutTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;


			if(this.animationTime >= this.fadeOutTime){
				this.tempColor.a = 0.3f;
				this.rend.material.color = this.tempColor;
				this.fadeInt = 0;
			}
			

		}


		
		
	}
	
	// detectors - make function when cursor glance over the detector collider
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
			this.fadeInt = 1;
			this.animationTime = 0;
			this.firstColor = rend.material.color;
			this.firstScale = this.transform.localScale;

			volumeSetting.SendMessage("FocousOUT");

			languageBundle.transform.localScale = new Vector3 (1, 1, 0.01f);

			GameObject.Find ("enT").GetComponent<TextMesh> ().text = "English";
			GameObject.Find ("krT").GetComponent<TextMesh> ().text = "한국어";
			GameObject.Find ("cnT").GetComponent<TextMesh> ().text = "中國語";
		}
	}


	void FocousOUT() {
		this.fadeInt = -1;
		this.animationTime = 0;
		this.firstColor = rend.material.color;
		this.firstScale = this.transform.localScale;

		languageBundle.transform.localScale = new Vector3 (0, 0, 0);


		GameObject.Find ("enT").GetComponent<TextMesh> ().text = " ";
		GameObject.Find ("krT").GetComponent<TextMesh> ().text = " ";
		GameObject.Find ("cnT").GetComponent<TextMesh> ().text = " ";
	}







}
