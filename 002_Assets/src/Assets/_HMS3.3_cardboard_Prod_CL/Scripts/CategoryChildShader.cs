/*
 * Highlight that marks the selected category by matching its local y to that entry in
 * AllMovieList.CategoryChildObject. The static nowShaderNum lets CategoryChild buttons tell which
 * category is selected. NextStart places it from GData.CLListCategoryNum, and
 * categoryChildShaderRealMove moves it, updates GData and asks CPU for that category's contents.
 */
using UnityEngine;

public class CategoryChildShader : MonoBehaviour
{
	public static int nowShaderNum;
	
	bool isShaderMove = false;
	int shaderFrom;
	int shaderTo;
	
	float moveTime = 0;
	
	Vector3 tempPosition;
	Renderer rend;
	Color tempColor;
	
	GameObject CPU;
	
	void Start () 
	{
		isShaderMove = false;
		moveTime = 0f;
		
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		rend.material.color = tempColor;
		CPU = GameObject.Find("CPU");
	}

	void NextStart(){
		shaderFrom = 1;
		
		shaderFrom = GData.CLListCategoryNum;
		
		nowShaderNum = shaderFrom;
		
		tempPosition = transform.localPosition;
		// Categories are numbered from 1, so category 3 reads element 2.
		tempPosition.y = AllMovieList.CategoryChildObject[shaderFrom-1].transform.localPosition.y;
		transform.localPosition = tempPosition;
		
		
	}
	
	void Update(){
		if(isShaderMove == true){
			moveTime = moveTime + Time.deltaTime;
		}else{
			moveTime = 0f;
		}
	}
	
	void categoryChildShaderTempMove(int shaderTarget){
	}
	
	void categoryChildShaderRealMove(int shaderTarget){
		shaderTo = shaderTarget;
		
		// x and z come from tempPosition as last read in NextStart; only y follows the target.
		tempPosition.y = AllMovieList.CategoryChildObject[shaderTo-1].transform.localPosition.y;
		transform.localPosition = tempPosition;
		
		nowShaderNum = shaderTo;
		shaderFrom = shaderTo;
		
		tempColor.a = 1f;
		rend.material.color = tempColor;
		
		GData.CLListCategoryNum = shaderTarget;
		// The shared values are set before CPU is messaged, and a new category starts again at
		// page 1.
		GData.CLMovieListNum =1;
		
		CPU.SendMessage("CallCategoryContents",shaderTarget);
	}
	
	void categoryChildShaderTempMoveBack(){
	}
}
