/*
 * Animates a hover highlight on one curation tile. At rest the renderer's alpha is 0.7. A cursor
 * entering starts a fade to 1.0 over 0.1 s, and leaving starts a fade back to 0.7 over 0.15 s.
 * fadeInt selects the state: 1 fades in, -1 fades out and 0 is idle. On enter the tile also shows
 * a category icon on its "loc"/"roc" object, picked from CurationJSON's category at myListNum. On
 * exit the default sprite is restored. callCurationCover downloads the three icons at Start.
 */
using UnityEngine;
using System.Collections;

public class MoveScene : MonoBehaviour
{
	public int myListNum;		//JSON 
	public string myListDirection;	//확인용

	private Sprite videoPng;
	private Sprite cinemaPng;
	private Sprite tvmoviePng;
	private Sprite defaultsprite;
	/// <summary>
	/// Fade state: 1 fades in, -1 fades out, 0 is idle.
	/// </summary>
	private int fadeInt;
	private float animationTime;
	private float coverwidth;
	private float fadeInTime;
	private float fadeOutTime;
	private Renderer rend;
	private Color tempColor;
	/// <summary>
	/// The alpha when the current fade began, so a fade that interrupts another continues from
	/// where the other stopped.
	/// </summary>
	private Color firstColor;

	void Start()
	{
		fadeInt = 0;
		animationTime = 0;
		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;

		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		tempColor.a = 0.7f;
		rend.material.color = tempColor;
		
		defaultsprite = Resources.Load<Sprite> ("defaultMovie");
		
		StartCoroutine (callCurationCover());

	}

	void Update () {
		
	
		if(fadeInt == 1)
		{	
			animationTime += Time.deltaTime;
			// Linear ramp from firstColor.a to 1.0. Example: starting at 0.7, after 0.05 s the
			// alpha is 0.3 / 0.1 × 0.05 + 0.7 = 0.85.
			tempColor.a = (1.0f-firstColor.a)/fadeInTime*animationTime+firstColor.a;
			rend.material.color = tempColor;
			
			// Snaps to the exact target, because the last frame's time can overshoot the ramp.
			if(animationTime >= fadeInTime)
			{
				tempColor.a = 1.0f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		else if(fadeInt == -1)
		{
			animationTime += Time.deltaTime;
			// Linear ramp back down to 0.7. Example: starting at 1.0, after 0.075 s the alpha is
			// (0.7 − 1.0) / 0.15 × 0.075 + 1.0 = 0.85.
			tempColor.a = (0.7f-firstColor.a)/fadeOutTime*animationTime+firstColor.a;
			rend.material.color = tempColor;
			
			if(animationTime >= fadeOutTime)
			{
				tempColor.a = 0.7f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{		
		if(other.gameObject.tag == "Cursor")
		{

			if(myListDirection == "L")
			{
				if(CurationJSON.LeftWhere[myListNum] == "360동영상")
				{
					// Until callCurationCover has finished, the icon fields are still null, so
					// this leaves the tile with no sprite.
					GameObject.Find("loc"+myListNum).GetComponent<SpriteRenderer>().sprite = videoPng;
				}else if(CurationJSON.LeftWhere[myListNum] == "극장모드")
				{
					GameObject.Find("loc"+myListNum).GetComponent<SpriteRenderer>().sprite = cinemaPng;
				}
				else if(CurationJSON.LeftWhere[myListNum] == "TV/영화")
				{
					GameObject.Find("loc"+myListNum).GetComponent<SpriteRenderer>().sprite = tvmoviePng;
				}
			}else if(myListDirection == "R"){
				if(CurationJSON.RightWhere[myListNum] == "360동영상")
				{
					GameObject.Find("roc"+myListNum).GetComponent<SpriteRenderer>().sprite = videoPng;
				}else if(CurationJSON.RightWhere[myListNum] == "극장모드")
				{
					GameObject.Find("roc"+myListNum).GetComponent<SpriteRenderer>().sprite = cinemaPng;
				}else if(CurationJSON.RightWhere[myListNum] == "TV/영화")
				{
					GameObject.Find("roc"+myListNum).GetComponent<SpriteRenderer>().sprite = tvmoviePng;
				}
			}
			
			fadeInt = 1;
			animationTime = 0f;
			firstColor = rend.material.color;
		}
	}
	
	void OnTriggerExit(Collider other)
	{	
		if(other.gameObject.tag == "Cursor")
		{
			
			// Both sides are reset whatever myListDirection is.
			GameObject.Find("loc"+myListNum).GetComponent<SpriteRenderer>().sprite = defaultsprite;
			GameObject.Find("roc"+myListNum).GetComponent<SpriteRenderer>().sprite = defaultsprite;

			fadeInt = -1;
			animationTime = 0f;
			firstColor = rend.material.color;
		}
	}
	
	/// <summary>
	/// Fetches the three category icons one after another and builds a centred sprite from each
	/// downloaded texture.
	/// </summary>
	IEnumerator callCurationCover()
	{
		WWW www_coverIMG1 = new WWW ("http://www.vrcontent.example/vrw/360video.png");
		
		yield return www_coverIMG1;
		
		videoPng = new Sprite();

		videoPng = Sprite.Create (www_coverIMG1.texture, new Rect(0,0,www_coverIMG1.texture.width,www_coverIMG1.texture.height),new Vector2(0.5f,0.5f));


		WWW www_coverIMG2 = new WWW ("http://www.vrcontent.example/vrw/cinema.png");
		
		yield return www_coverIMG2;
		
		cinemaPng = new Sprite();
		
		cinemaPng = Sprite.Create (www_coverIMG2.texture, new Rect(0,0,www_coverIMG2.texture.width,www_coverIMG2.texture.height),new Vector2(0.5f,0.5f));
		
		
		WWW www_coverIMG3 = new WWW ("http://www.vrcontent.example/vrw/tvmovie.png");
		
		yield return www_coverIMG3;
		
		tvmoviePng = new Sprite();
		
		tvmoviePng = Sprite.Create (www_coverIMG3.texture, new Rect(0,0,www_coverIMG3.texture.width,www_coverIMG3.texture.height),new Vector2(0.5f,0.5f));

	}
	
	
}
