/*
 * Slides menu panels in and out along Y and moves a pair of markers along Z, so that one panel's
 * exit leads into the next panel's entry. Start chooses the first panel from GData.whereAreYou.
 * Each *BundleSee method begins a switch: it records the target in the static fromSceneBundle and
 * sends the current panel out. Update steps each running animation through numbered phases: 0–2
 * bring a panel in and 3 stops it, while 4–6 take it out and 7 hides it and calls the next In. The
 * Y panels share nowPositionY and the Z moves share nowPositionZ, so each axis needs only one
 * animation running at a time.
 */
using UnityEngine;

public class AllSceneControl : MonoBehaviour {

	/// <summary>
	/// Loop counter used when clearing availability flags.
	/// </summary>
	private int i;
	/// <summary>
	/// Phase counters for each animation: 0–2 enter, 3 means entered, 4–6 leave, 7 means gone; the
	/// little curation move uses only 0 and 1.
	/// </summary>
	private int nowActionCl;
	private int nowActionClf;
	private int nowActionHome;
	private int nowActionSetting;
	private int nowActionCuration;
	private int nowActionCurationlittle;
	
	private GameObject CPU;
	private GameObject homeBundle;
	private GameObject clBundle;
	private GameObject clfBundle;
	private GameObject settingBundle;
	private GameObject curationBundle;
	/// <summary>
	/// Cached local positions of the two marker objects. Only z is changed, and the whole vector is
	/// written back, so x and y keep the values read in Start.
	/// </summary>
	private Vector3 curationLeftPosition;
	private Vector3 curationRightPosition;

	/// <summary>
	/// Z written to both markers; the full and the little curation moves both use it.
	/// </summary>
	private float curationPositionZ;
	private float tempPositionY;
	/// <summary>
	/// Start values of the current phase. Each In/Out method sets them, and each phase end moves
	/// them to where that phase stopped; one Y field serves all four panels.
	/// </summary>
	private float nowPositionZ;
	private float nowPositionY;
	/// <summary>
	/// Total duration in seconds. Each of the three phases lasts a third of it; the little curation
	/// move is a single phase of the full time.
	/// </summary>
	private float moveClTime;
	private float nowClTime;
	private float moveClfTime;
	private float nowClfTime;
	private float moveHomeTime;
	private float nowHomeTime;
	private float moveSettingTime;
	private float nowSettingTime;
	private float moveCurationTime;
	private float nowCurationTime;
	private float moveCurationlittleTime;
	private float nowCurationlittleTime;

	/// <summary>
	/// Update advances an animation only while its flag is true; reaching phase 3 or 7 clears it.
	/// </summary>
	private bool isClMove;
	private bool isClfMove;
	private bool isHomeMove;
	private bool isSettingMove;
	private bool isCurationMove;
	private bool isCurationlittleMove;
	
	/// <summary>
	/// Target of the current switch ("cl", "clf" or "setting"). It is read when home finishes
	/// leaving and when curation picks its resting z; being static, it keeps its value across scene
	/// loads.
	/// </summary>
	public static string fromSceneBundle;

	void Start () {
		CPU = GameObject.Find ("CPU");
		homeBundle = GameObject.Find ("HomeBundle");
		clBundle = GameObject.Find ("CLBundle");
		clfBundle = GameObject.Find ("CLFBundle");
		settingBundle = GameObject.Find ("SettingBundle");
		curationBundle = GameObject.Find ("CurationBundle");
		curationLeftPosition = GameObject.Find ("LeftBundlePosition").transform.localPosition;
		curationRightPosition = GameObject.Find ("RightBundlePosition").transform.localPosition;
		
		// With 0.4 s, each phase lasts about 0.133 s; with curation's 0.5 s, each lasts about
		// 0.167 s.
		moveClTime = 0.4f;
		moveClfTime = 0.4f;
		moveHomeTime = 0.4f;
		moveSettingTime = 0.4f;
		moveCurationTime = 0.5f;
		moveCurationlittleTime = 0.2f;

		isClMove = false;
		isClfMove = false;
		isHomeMove = false;
		isSettingMove = false;
		isCurationMove = false;
		isCurationlittleMove = false;

		// This branch leaves fromSceneBundle as it was, and that value then decides curation's
		// phase-2 target and resting z.
		if(GData.whereAreYou == "homemenu"){
			homeIn ();
			curationIn ();
		}else if(GData.whereAreYou == "myfile"){
			// All nine file flags are cleared before CLFStart is sent to CPU and both shader
			// objects; this path brings in no curation.
			for(i = 0; i < 9; i++){
				FileLoadAll.NowFileAvailable[i] = false;
			}
			CPU.SendMessage ("CLFStart");
			GameObject.Find ("FileListShader").SendMessage ("CLFStart");
			GameObject.Find ("CLFCategoryChildShader").SendMessage ("CLFStart");
			fromSceneBundle = "clf";
			clfIn ();
		}else{
			// Any other location opens the cl panel: all eight movie flags are cleared, CLStart is
			// sent, and curation enters too.
			for(i = 0; i < 8; i++){
				CLJson.NowMovieAvailable[i] = false;
			}
			CPU.SendMessage ("CLStart");
			fromSceneBundle = "cl";
			clIn();
			curationIn ();
		}
	}
	
	/// <summary>
	/// Sends the current panel out; that panel's phase 7 then calls homeIn. From cl, curation was
	/// only nudged, so here it is nudged back to 7.7 instead of rebuilt.
	/// </summary>
	private void homeBundleSee(){
		GameObject.Find ("AudioMoveScene").SendMessage ("playMyAudio");
		if(fromSceneBundle == "cl"){
			clOut ();
			curationlittleIn ();
		}else if(fromSceneBundle == "clf"){
			clfOut();
		}else if(fromSceneBundle == "setting"){
			settingOut ();
		}
	}
	
	/// <summary>
	/// Home leaves while curation slides from 7.7 to 8.7. When home reaches phase 7, "cl" in
	/// fromSceneBundle makes it call clIn.
	/// </summary>
	private void clBundleSee(){
		GameObject.Find ("AudioMoveScene").SendMessage ("playMyAudio");
		fromSceneBundle = "cl";
		for(i = 0; i < 8; i++){
			CLJson.NowMovieAvailable[i] = false;
		}
		CPU.SendMessage ("CLStart");
		homeOut ();
		curationlittleOut ();
	}
	
	/// <summary>
	/// Curation is taken fully out to z 17 and hidden; the phase 7 of clf's exit later brings it
	/// back with curationIn.
	/// </summary>
	private void clfBundleSee(){
		GameObject.Find ("AudioMoveScene").SendMessage ("playMyAudio");
		fromSceneBundle = "clf";
		for(i = 0; i < 9; i++){
			FileLoadAll.NowFileAvailable[i] = false;
		}
		CPU.SendMessage ("CLFStart");
		GameObject.Find ("FileListShader").SendMessage ("CLFStart");
		GameObject.Find ("CLFCategoryChildShader").SendMessage ("CLFStart");
		homeOut ();
		curationOut ();
	}
	
	/// <summary>
	/// Works like the clf switch: home and curation both leave, and setting's exit restores both.
	/// </summary>
	private void settingBundleSee(){
		GameObject.Find ("AudioMoveScene").SendMessage ("playMyAudio");
		fromSceneBundle = "setting";
		homeOut ();
		curationOut ();
	}
	
	/// <summary>
	/// Restores scale and parks the panel at y 17, so phases 0–2 carry it to 8, then 3, then 0.
	/// </summary>
	private void clIn(){
		clBundle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		clBundle.transform.localPosition = new Vector3 (0.0f, 17.0f, 0.0f);
		nowActionCl = 0;
		nowPositionY = 17.0f;
		isClMove = true;
	}
	
	/// <summary>
	/// Starts at phase 4 on the assumption that the panel rests at y 0; it moves to 0, 3 and 8
	/// before phase 7 hides it.
	/// </summary>
	private void clOut(){
		nowActionCl = 4;
		nowPositionY = 0.0f;
		isClMove = true;
	}
	
	private void clfIn(){
		clfBundle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		clfBundle.transform.localPosition = new Vector3 (0.0f, 17.0f, 0.0f);
		nowActionClf = 0;
		nowPositionY = 17.0f;
		isClfMove = true;
	}
	
	private void clfOut(){
		nowActionClf = 4;
		nowPositionY = 0.0f;
		isClfMove = true;
	}
	
	/// <summary>
	/// The panel is placed at y 20 but the phase starts from 17, so the first frame of phase 0
	/// interpolates from 17.
	/// </summary>
	private void homeIn(){
		homeBundle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		homeBundle.transform.localPosition = new Vector3 (0.0f, 20.0f, 0.0f);
		nowActionHome = 0;
		nowPositionY = 17.0f;
		isHomeMove = true;
	}
	
	private void homeOut(){
		nowActionHome = 4;
		nowPositionY = 0.0f;
		isHomeMove = true;
	}
	
	private void settingIn(){
		settingBundle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		settingBundle.transform.localPosition = new Vector3 (0.0f, 17.0f, 0.0f);
		nowActionSetting = 0;
		nowPositionY = 17.0f;
		isSettingMove = true;
	}
	
	private void settingOut(){
		nowActionSetting = 4;
		nowPositionY = 0.0f;
		isSettingMove = true;
	}
	
	/// <summary>
	/// Resets the bundle itself to the origin at full scale. The animation moves only the marker z,
	/// from 17 through 12 and 9 to a resting 7.7 or 8.7.
	/// </summary>
	private void curationIn(){
		curationBundle.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		curationBundle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		nowActionCuration = 0;
		nowPositionZ = 17.0f;
		isCurationMove = true;
	}
	
	/// <summary>
	/// Assumes the markers rest at 7.7, the home value; they then pass 9, 12 and 17 before the
	/// bundle is hidden.
	/// </summary>
	private void curationOut(){
		nowActionCuration = 4;
		nowPositionZ = 7.7f;
		isCurationMove = true;
	}
	
	/// <summary>
	/// A single-phase move from 8.7, the cl resting z, to 7.7, the home resting z;
	/// curationlittleOut goes the other way.
	/// </summary>
	private void curationlittleIn(){
		nowActionCurationlittle = 0;
		nowPositionZ = 8.7f;
		isCurationlittleMove = true;
	}
	
	private void curationlittleOut(){
		nowActionCurationlittle = 1;
		nowPositionZ = 7.7f;
		isCurationlittleMove = true;
	}

	void Update () {
		if(isClMove){
			// The position is start + (target − start) × t / (moveTime/3). For example, with t =
			// 0.0667 s in phase 0 from 17, y = 17 + (8 − 17) × 0.5 = 12.5.
			nowClTime += Time.deltaTime;
			if(nowActionCl == 0){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}else if(nowActionCl == 1){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}else if(nowActionCl == 2){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}else if(nowActionCl == 4){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}else if(nowActionCl == 5){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}else if(nowActionCl == 6){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowClTime / moveClTime * 3.0f;
			}
			clBundle.transform.localPosition = new Vector3 (0.0f, tempPositionY, 0.0f);
			// A phase ends on the first frame after a third of the duration, when the fraction is
			// just over 1, so the next phase starts from that slightly passed y.
			if(nowClTime > moveClTime / 3.0f){
				nowClTime = 0.0f;
				nowActionCl++;
				nowPositionY = tempPositionY;
				// Phase 3 ends the entry and snaps y to exactly 0.
				if(nowActionCl == 3){
					isClMove = false;
					clBundle.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				}
				// Phase 7 hides the panel at zero scale, parks it at y 50 and brings home back.
				if(nowActionCl == 7){
					isClMove = false;
					clBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					clBundle.transform.localPosition = new Vector3 (0.0f, 50.0f, 0.0f);
					homeIn();
				}
			}
		}

		// Uses the same phase scheme as cl; its exit also calls curationIn, because clfBundleSee
		// took curation fully out.
		if(isClfMove){
			nowClfTime += Time.deltaTime;
			if(nowActionClf == 0){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}else if(nowActionClf == 1){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}else if(nowActionClf == 2){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}else if(nowActionClf == 4){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}else if(nowActionClf == 5){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}else if(nowActionClf == 6){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowClfTime / moveClfTime * 3.0f;
			}
			clfBundle.transform.localPosition = new Vector3 (0.0f, tempPositionY, 0.0f);
			if(nowClfTime > moveClfTime / 3.0f){
				nowClfTime = 0.0f;
				nowActionClf++;
				nowPositionY = tempPositionY;
				if(nowActionClf == 3){
					isClfMove = false;
					clfBundle.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				}
				if(nowActionClf == 7){
					isClfMove = false;
					clfBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					clfBundle.transform.localPosition = new Vector3 (0.0f, 50.0f, 0.0f);
					homeIn();
					curationIn();
				}
			}
		}

		if(isHomeMove){
			nowHomeTime += Time.deltaTime;
			if(nowActionHome == 0){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}else if(nowActionHome == 1){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}else if(nowActionHome == 2){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}else if(nowActionHome == 4){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}else if(nowActionHome == 5){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}else if(nowActionHome == 6){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowHomeTime / moveHomeTime * 3.0f;
			}
			homeBundle.transform.localPosition = new Vector3(0.0f, tempPositionY, 0.0f);
			if(nowHomeTime > moveHomeTime / 3.0f){
				nowHomeTime = 0.0f;
				nowActionHome++;
				nowPositionY = tempPositionY;
				if(nowActionHome == 3){
					isHomeMove = false;
					homeBundle.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				}
				if(nowActionHome == 7){
					isHomeMove = false;
					homeBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					homeBundle.transform.localPosition = new Vector3 (0.0f, 50.0f, 0.0f);
					// Home's exit leads to the panel named in fromSceneBundle; any other value
					// leaves no panel entering.
					if(fromSceneBundle == "cl"){
						clIn();
					}else if(fromSceneBundle == "clf"){
						clfIn();
					}else if(fromSceneBundle == "setting"){
						settingIn();
					}
				}
			}
		}

		// Uses the same phase scheme; its exit restores home and curation.
		if(isSettingMove){
			nowSettingTime += Time.deltaTime;
			if(nowActionSetting == 0){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}else if(nowActionSetting == 1){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}else if(nowActionSetting == 2){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}else if(nowActionSetting == 4){
				tempPositionY = nowPositionY + (0.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}else if(nowActionSetting == 5){
				tempPositionY = nowPositionY + (3.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}else if(nowActionSetting == 6){
				tempPositionY = nowPositionY + (8.0f - nowPositionY) * nowSettingTime / moveSettingTime * 3.0f;
			}
			settingBundle.transform.localPosition = new Vector3(0.0f, tempPositionY, 0.0f);
			if(nowSettingTime > moveSettingTime / 3.0f){
				nowSettingTime = 0.0f;
				nowActionSetting++;
				nowPositionY = tempPositionY;
				if(nowActionSetting == 3){
					isSettingMove = false;
					settingBundle.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				}
				if(nowActionSetting == 7){
					isSettingMove = false;
					settingBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					settingBundle.transform.localPosition = new Vector3 (0.0f, 50.0f, 0.0f);
					homeIn();
					curationIn();
				}
			}
		}

		if(isCurationMove){
			nowCurationTime += Time.deltaTime;
			if(nowActionCuration == 0){
				curationPositionZ = nowPositionZ + (12.0f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
			}else if(nowActionCuration == 1){
				curationPositionZ = nowPositionZ + (9.0f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
			}else if(nowActionCuration == 2){
				// The phase-2 target is 8.7 when fromSceneBundle is "cl" and 7.7 otherwise, the
				// same two values the little move switches between.
				if(fromSceneBundle == "cl"){
					curationPositionZ = nowPositionZ + (8.7f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
				}else{
					curationPositionZ = nowPositionZ + (7.7f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
				}
				
			}else if(nowActionCuration == 4){
				curationPositionZ = nowPositionZ + (9.0f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
			}else if(nowActionCuration == 5){
				curationPositionZ = nowPositionZ + (12.0f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
			}else if(nowActionCuration == 6){
				curationPositionZ = nowPositionZ + (17.0f - nowPositionZ) * nowCurationTime / moveCurationTime * 3.0f;
			}
			curationLeftPosition.z = curationPositionZ;
			curationRightPosition.z = curationPositionZ;
			// Both markers are found by name on every frame and given the cached position with the
			// new z.
			GameObject.Find("LeftBundlePosition").transform.localPosition = curationLeftPosition;
			GameObject.Find("RightBundlePosition").transform.localPosition = curationRightPosition;
			if(nowCurationTime > moveCurationTime / 3.0f){
				nowCurationTime = 0.0f;
				nowActionCuration++;
				nowPositionZ = curationPositionZ;
				if(nowActionCuration == 3){
					isCurationMove = false;
					if(fromSceneBundle == "cl"){
						curationPositionZ = 8.7f;
					}else{
						curationPositionZ = 7.7f;
					}
					curationLeftPosition.z = curationPositionZ;
					curationRightPosition.z = curationPositionZ;
					GameObject.Find("LeftBundlePosition").transform.localPosition = curationLeftPosition;
					GameObject.Find("RightBundlePosition").transform.localPosition = curationRightPosition;
				}
				if(nowActionCuration == 7){
					isCurationMove = false;
					curationBundle.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					curationBundle.transform.localPosition = new Vector3 (0.0f, 50.0f, 0.0f);
				}
			}
		}

		// There is no ×3 here, because one phase spans the whole 0.2 s. For example, 0.1 s into
		// the move from 8.7 toward 7.7 gives 8.2.
		if(isCurationlittleMove){
			nowCurationlittleTime += Time.deltaTime;
			if(nowActionCurationlittle == 0){
				curationPositionZ = nowPositionZ + (7.7f - nowPositionZ) * nowCurationlittleTime / moveCurationlittleTime;
			}else if(nowActionCurationlittle == 1){
				curationPositionZ = nowPositionZ + (8.7f - nowPositionZ) * nowCurationlittleTime / moveCurationlittleTime;
			}
			curationLeftPosition.z = curationPositionZ;
			curationRightPosition.z = curationPositionZ;
			GameObject.Find("LeftBundlePosition").transform.localPosition = curationLeftPosition;
			GameObject.Find("RightBundlePosition").transform.localPosition = curationRightPosition;
			// On finishing, z snaps to the exact end value and only the flag is cleared; the phase
			// number stays as it was.
			if(nowCurationlittleTime > moveCurationlittleTime){
				nowCurationlittleTime = 0.0f;
				if(nowActionCurationlittle == 0){
					isCurationlittleMove = false;
					curationPositionZ = 7.7f;
					curationLeftPosition.z = curationPositionZ;
					curationRightPosition.z = curationPositionZ;
					GameObject.Find("LeftBundlePosition").transform.localPosition = curationLeftPosition;
					GameObject.Find("RightBundlePosition").transform.localPosition = curationRightPosition;
				}
				if(nowActionCurationlittle == 1){
					isCurationlittleMove = false;
					curationPositionZ = 8.7f;
					curationLeftPosition.z = curationPositionZ;
					curationRightPosition.z = curationPositionZ;
					GameObject.Find("LeftBundlePosition").transform.localPosition = curationLeftPosition;
					GameObject.Find("RightBundlePosition").transform.localPosition = curationRightPosition;
				}
			}
		}
	}
}
