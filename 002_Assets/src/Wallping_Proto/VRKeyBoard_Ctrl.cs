/*
 * Composes text for an on-screen VR keyboard and assembles Korean syllables from individual jamo
 * keys. Committed text lives in keyCombinations and the syllable still being built lives in
 * keyCombination; after each key, InputKey shows their concatenation in KeyBoardInputField. The
 * building syllable is tracked by the three keyValue slots, by keyNum as the next slot, and by
 * jongSungNext for a final consonant that the next key may keep or move on. MergeJaso and
 * DevideJaso convert between jamo and Unicode syllables and also serve as a consonant test. The
 * language toggle swaps panels, switching off the hidden panel's colliders at once and enabling
 * the shown panel's colliders a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using UnityEngine.SceneManagement;

public class VRKeyBoard_Ctrl : MonoBehaviour {

	#region Eng Keys
	/// <summary>
	/// shiftPressed is true while the English keys show uppercase; each Shift press flips it and
	/// rewrites every key in engKeys.
	/// </summary>
	[Header("Eng Keys")]
	bool shiftPressed;
	#endregion


	public InputField KeyBoardInputField;
	
	private string keyCombination;	// 조합하는 글자들
	public string keyCombinations;		// 조합 완료된 글자들
	private string prevKeyCombination;	// keyValue[2] = null; 이전 글자
	private string prevJongSung;	// 이전까지 완성된 종성
	private bool jongSungNext;	// 다음 값에 따라 종성에 추가해야 할지 체크


	/// <summary>
	/// Slots 0, 1 and 2 hold the initial, medial and final jamo as strings, with an empty string
	/// meaning unfilled. InputKey indexes all three, so the array needs at least three elements.
	/// </summary>
	public string[] keyValue;	// 초성, 중성, 종성
	/// <summary>
	/// Index of the next keyValue slot to fill. Branches that finish a block set it to -1 so that
	/// the closing increment leaves 0, and it reaches 3 once a final consonant is attached.
	/// </summary>
	private int keyNum;

	public GameObject korKeyBoard;
	public GameObject engKeyBoard;

	/// <summary>
	/// Selects Korean composition over direct English typing; Start sets it from the scene name and
	/// the toggle key flips it.
	/// </summary>
	private bool isKorKeyBoard;
	
	// 초성 테이블.
	public readonly string HTable_ChoSung = "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ";	// 19글자

	// 중성 테이블.
	public readonly string HTable_JungSung = "ㅏㅐㅑㅒㅓㅔㅕㅖㅗㅘㅙㅚㅛㅜㅝㅞㅟㅠㅡㅢㅣ";	// 21글자
	
	// 종성 테이블.
	public readonly string HTable_JongSung = " ㄱㄲㄳㄴㄵㄶㄷㄹㄺㄻㄼㄽㄾㄿㅀㅁㅂㅄㅅㅆㅇㅈㅊㅋㅌㅍㅎ";	// 28글자 , 종성은 공백이 있으므로 주의하자.
	
	// 유니코드 한글 시작 : AC00 -> 44032
	private readonly ushort m_UniCodeHangulBase = 44032;
	
	// 한글 판정 종료 값 : D79F -> 55199
	// 유니코드 한글 갯수 = 19 * 21 * 28
	private readonly ushort m_UniCodeHangulLast = 55199;

	/// <summary>
	/// Each entry needs a VRKeyBoard_Key component and a child named after the entry plus _text,
	/// because Shift rewrites both.
	/// </summary>
	public GameObject[] engKeys = new GameObject[26];
	
	/// <summary>
	/// Result of DevideJaso: isHangul is H for a precomposed syllable and NH otherwise, and in the
	/// NH case chars is null.
	/// </summary>
	public struct HANGUL_INFO
	{
		public string isHangul;	// 한글인지 아닌지
		public char originalChar;		// 실제 문자
		public char[] chars;		// 초성, 중성, 종성
	}

	/// <summary>
	/// Start-Scene opens in English and Home-Scene in Korean; any other scene keeps the default
	/// false, which means English.
	/// </summary>
	void Start()
	{
		if( SceneManager.GetActiveScene().name.Equals("Start-Scene") )
		{
			isKorKeyBoard = false;
		}
		else if( SceneManager.GetActiveScene().name.Equals("Home-Scene") )
		{
			isKorKeyBoard = true;
		}
	}

	#region Rtns
	// 초성 + 중성 + 종성 합치는 함수
	public char MergeJaso(string choSung, string jungSung, string jongSung)
	{
		int codeChoSung = HTable_ChoSung.IndexOf(choSung);
		int codeJunSung = HTable_JungSung.IndexOf(jungSung);
		int codeJongSung = HTable_JongSung.IndexOf(jongSung);
		// Uses the Unicode syllable formula base + (initial*21 + medial)*28 + final. For 한, ㅎ is
		// 18, ㅏ is 0 and ㄴ is 4, giving 44032 + 378*28 + 4 = 54620. A jamo missing from its table
		// gives index -1, which can push the code outside the syllable block.
		int lastIndex = m_UniCodeHangulBase + ((codeChoSung * 21) + codeJunSung)*28 + codeJongSung;
		char ch = Convert.ToChar(lastIndex);
		return ch;
	}
	
	// 한글자를 초성, 중성, 종성으로 분리한다.
	// 입력
	//  - han_word	한 글자
	// 출력
	//  - 초성, 중성, 종성
	public HANGUL_INFO DevideJaso(char hanChar)
	{
		int iChoSung;
		int iJunSung;
		int iJongSung;
		ushort unicode = 0;
		HANGUL_INFO hangInfo;

		hangInfo = new HANGUL_INFO();
		unicode = Convert.ToUInt16(hanChar);

		if( unicode < m_UniCodeHangulBase || unicode > m_UniCodeHangulLast ) // 한글이 아니면 패스한다.
		{
			hangInfo.isHangul = "NH";
			hangInfo.originalChar = hanChar;
			hangInfo.chars = null;
			return hangInfo;
		}

		// Reverses MergeJaso by division: 54620 - 44032 = 10588; 10588 / 588 = 18 (ㅎ) with
		// remainder 4; 4 / 28 = 0 (ㅏ), leaving final 4 (ㄴ).
		int tmpValueHangul = unicode - m_UniCodeHangulBase;

		iChoSung = tmpValueHangul / (21 * 28);
		tmpValueHangul = tmpValueHangul % (21 * 28);

		iJunSung = tmpValueHangul / 28;
		tmpValueHangul = tmpValueHangul % 28;
		
		iJongSung = tmpValueHangul;
	
		hangInfo.isHangul = "H";
		hangInfo.originalChar = hanChar;
		hangInfo.chars = new char[3];

		hangInfo.chars[0] = HTable_ChoSung[iChoSung];
		hangInfo.chars[1] = HTable_JungSung[iJunSung];
		hangInfo.chars[2] = HTable_JongSung[iJongSung];
		
		return hangInfo;
	}
	#endregion
	
	/// <summary>
	/// Resets every composition field and empties keyValue, but unlike TextAllDelete it leaves the
	/// text of KeyBoardInputField as it is.
	/// </summary>
	public void ClearKeyCombs()
	{
		Debug.Log("clear key combs");
		this.keyCombination = string.Empty;
		this.keyCombinations = string.Empty;
		Debug.Log(this.keyCombinations);
		this.prevKeyCombination = string.Empty;
		this.prevJongSung = string.Empty;

		for( int i = 0; i < this.keyValue.Length; i++ )
			this.keyValue[i] = string.Empty;
		this.keyNum = 0;
		this.jongSungNext = false;
	}

	/// <summary>
	/// Starts a new block with key as its initial consonant, and keyNum 1 means the medial comes
	/// next. Because jongSungNext is now false, the caller commits the old syllable.
	/// </summary>
	void josongDefault(string key)
	{
		this.jongSungNext = false;
		this.keyNum = 1;
		this.keyValue[0] = key;
		this.keyValue[1] = this.keyValue[2] = string.Empty;
	}
	
	
	// 키 값을 조합
	public void InputKey(string key)
	{
		// Dispatches on the key string in this order: digits and space, Delete, the language
		// toggle, Shift, plain English input, and otherwise Korean composition.
		int tryNum = 0;
		bool isInt = int.TryParse(key, out tryNum);

		// Commits the building syllable followed by the key and clears the block, so the next jamo
		// starts fresh.
		if( isInt || key.Equals(" ") )	// 숫자를 눌렀으므로 조합되던 글자는 폐기처분.
		{
			this.keyCombinations += this.keyCombination + key;
			this.keyCombination = string.Empty;
			this.KeyBoardInputField.text = this.keyCombinations + this.keyCombination;

			this.keyNum = 0;
			this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
			this.jongSungNext = false;
		}
		else if( key.Equals("Delete") ) // Back버튼 누를 시
		{
			// Removes the newest jamo of the building block, the final first, then the medial,
			// then the initial, and rebuilds the preview from what remains, so 한 becomes 하 and
			// then ㅎ.
			if( !this.keyCombination.Equals(string.Empty) )
			{
				if( !this.keyValue[2].Equals(string.Empty) )
				{
					this.keyValue[2] = string.Empty;
					this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
				}
				else if( !this.keyValue[1].Equals(string.Empty) )
				{
					this.keyValue[1] = string.Empty;
					this.keyCombination = this.keyValue[0];
				}
				else if( !this.keyValue[0].Equals(string.Empty) )
				{
					this.keyValue[0] = string.Empty;
					this.keyCombination = string.Empty;
				}

				// Moves keyNum back by one to match the emptied slot; the tentative-final state is
				// cleared further down.
				this.keyNum--;
			}
			else if( this.keyCombinations.Length > 0 )
			{
				this.keyCombinations = this.keyCombinations.Substring(0, this.keyCombinations.Length-1);
				this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
			}
			else
			{
				this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
			}

			this.KeyBoardInputField.text = this.keyCombinations + this.keyCombination;

			this.prevJongSung = this.prevKeyCombination = string.Empty;
			this.jongSungNext = false;
		}
		else if( key.Equals("한영") )
		{
			// The panel being hidden has its colliders switched off immediately; the shown panel's
			// colliders come back only after the one-second wait in EnableBoxCollider2D.
			if( isKorKeyBoard )
			{
				isKorKeyBoard = false;
				DisableBoxCollider2D(korKeyBoard);
				korKeyBoard.SetActive(isKorKeyBoard);
				engKeyBoard.SetActive(!isKorKeyBoard);
				StartCoroutine(EnableBoxCollider2D(engKeyBoard));
			}
			else
			{
				isKorKeyBoard = true;
				DisableBoxCollider2D(engKeyBoard);
				korKeyBoard.SetActive(isKorKeyBoard);
				engKeyBoard.SetActive(!isKorKeyBoard);
				StartCoroutine(EnableBoxCollider2D(korKeyBoard));
			}
		}
		#region  EngKeys
		else if( key.Equals("Shift") )
		{
			if( shiftPressed )
			{
				shiftPressed = false;

				for( int i = 0; i < engKeys.Length; i++ )
				{
					char _chr = System.Convert.ToChar( engKeys[i].GetComponent<VRKeyBoard_Key>().Key );
					int _iChr = System.Convert.ToInt32(_chr);
					// Upper and lower case ASCII letters differ by 32, so adding 32 turns A (65)
					// into a (97); the other branch subtracts 32 to go back.
					_iChr = _iChr + 32;
					string _str = System.Convert.ToChar( _iChr ).ToString();

					engKeys[i].GetComponent<VRKeyBoard_Key>().Key = _str;
					engKeys[i].transform.FindChild(engKeys[i].name + "_text").GetComponent<Text>().text = _str;
				}
			}
			else
			{
				shiftPressed = true;

				for( int i = 0; i < engKeys.Length; i++ )
				{
					char _chr = System.Convert.ToChar( engKeys[i].GetComponent<VRKeyBoard_Key>().Key );
					int _iChr = System.Convert.ToInt32(_chr);
					_iChr = _iChr - 32;
					string _str = System.Convert.ToChar( _iChr ).ToString();

					engKeys[i].GetComponent<VRKeyBoard_Key>().Key = _str;
					engKeys[i].transform.FindChild(engKeys[i].name + "_text").GetComponent<Text>().text = _str;
				}
			}
		}
		#endregion  EngKeys
		else if( !isKorKeyBoard )
		{
			this.keyCombinations += this.keyCombination + key;
			this.keyCombination = string.Empty;
			this.KeyBoardInputField.text = this.keyCombinations + this.keyCombination;
			
			this.keyNum = 0;
			this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
			this.jongSungNext = false;
		}
		else
		{
			if( this.jongSungNext )
			{
				// A single jamo passed as the initial yields a syllable only when it is in the
				// initial table, so this chain works as a consonant test. ㄱ gives 44032 and H,
				// while a vowel indexes -1 there and lands below 44032, giving NH.
				if( DevideJaso(MergeJaso(key, string.Empty, string.Empty)).isHangul.Equals("H") )
				{
					// Compound finals are only tried while the final still equals the consonant
					// attached last. Once it has become a pair, the empty case falls to the
					// default and any consonant starts a new block. For example, 달 followed by ㄱ
					// makes ㄺ and 닭.
					switch( this.keyValue[2].Equals(this.prevJongSung) ? this.prevJongSung : string.Empty )
					{
					case "ㄱ":
						if( key.Equals("ㅅ") )	{	this.keyValue[2] = "ㄳ";	}
						else				{	josongDefault(key);	}
						break;
						
					case "ㄴ":
						if( key.Equals("ㅈ") )	{	this.keyValue[2] = "ㄵ";	}
						else if( key.Equals("ㅎ") )	{	this.keyValue[2] = "ㄶ";	}
						else				{	josongDefault(key);	}
						break;
						
					case "ㄹ":
						switch( key )
						{
						case "ㄱ":	this.keyValue[2] = "ㄺ";	break;
						case "ㅁ":	this.keyValue[2] = "ㄻ";	break;
						case "ㅂ":	this.keyValue[2] = "ㄼ";	break;
						case "ㅅ":	this.keyValue[2] = "ㄽ";	break;
						case "ㅌ":	this.keyValue[2] = "ㄾ";	break;
						case "ㅍ":	this.keyValue[2] = "ㄿ";	break;
						case "ㅎ":	this.keyValue[2] = "ㅀ";	break;
						default:		josongDefault(key);	break;
						}
						break;
						
					case "ㅂ":
						if( key.Equals("ㅅ") )	{	this.keyValue[2] = "ㅄ";	}
						else				{	josongDefault(key);	}
						break;
						
					default:
						Debug.Log("받+자");
						josongDefault(key);
						break;
					}

					// If jongSungNext is still true, the consonant joined the final. If it is
					// false, josongDefault moved the consonant into a new block and the previous
					// syllable is committed.
					if( this.jongSungNext )
					{
						this.keyCombination = MergeJaso(
							this.keyValue[0], this.keyValue[1], this.keyValue[2]).ToString();
						this.prevJongSung = key;
					}
					else
					{
						this.keyCombinations += this.keyCombination;
						this.keyCombination = key;
					}
				}
				else
				{
					Debug.Log("받+모");

					string tmpStr = this.KeyBoardInputField.text.Substring(this.KeyBoardInputField.text.Length-1, 1);

					// A following vowel takes the last final as its initial. A single final that
					// is also an initial consonant is stripped, so 달 + ㅏ gives 다 and 라. A pair
					// such as ㄺ is not in the initial table, so the saved syllable holding the
					// first consonant is committed instead, and 닭 + ㅏ gives 달 and 가.
					if( DevideJaso(MergeJaso(this.keyValue[2], string.Empty, string.Empty)).isHangul.Equals("H") )
					{
						this.keyCombinations += MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
					}
					else
					{
						this.keyCombinations += this.prevKeyCombination;
					}
					this.keyCombination = MergeJaso(this.prevJongSung, key, string.Empty).ToString();
					
					this.keyNum = 2;
					this.keyValue[0] = this.prevJongSung;
					this.keyValue[1] = key;
					this.keyValue[2] = string.Empty;
					this.jongSungNext = false;
				}
			}
			else
			{
				// keyNum 3 means the previous block is full, so it is committed and this key fills
				// slot 0.
				if( this.keyNum.Equals(this.keyValue.Length) )
				{
					this.keyNum = 0;
					this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
					this.keyCombinations += this.keyCombination;
					this.keyCombination = string.Empty;
				}
				
				this.keyValue[this.keyNum] = key;
				
				// Continues only when slot 0 holds an initial consonant; a vowel typed with no
				// initial goes to the standalone branch below.
				if( DevideJaso(MergeJaso(this.keyValue[0], string.Empty, string.Empty)).isHangul.Equals("H")
				    && this.keyNum >= 0 )
				{
					if( this.keyNum.Equals(0) )
						this.keyCombination = key;

					// Two consonants in a row: the first is committed as a lone jamo and the new
					// key starts the next block.
					if( DevideJaso(MergeJaso(this.keyValue[1], string.Empty, string.Empty)).isHangul.Equals("H")
					   && this.keyNum >= 1 )
					{
						this.keyValue[0] = key;
						this.keyValue[1] = this.keyValue[2] = string.Empty;
						this.keyNum = 0;
						
						this.keyCombinations += this.keyCombination;
						this.keyCombination = key;
						Debug.Log("자음+자음");
					}
					else if( this.keyNum >= 1 )
					{
						if( this.keyNum.Equals(1) )
							this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();

						// A consonant missing from the final table (ㄸ, ㅃ, ㅉ) cannot close the
						// syllable, so it starts a new block.
						if( DevideJaso(MergeJaso(key, string.Empty, string.Empty)).isHangul.Equals("H")
						   && this.keyNum >= 2 && HTable_JongSung.IndexOf(key) < 0 )
						{
							this.keyCombinations += this.keyCombination;
							this.keyCombination = key;
							this.keyValue[0] = key;
							this.keyValue[1] = this.keyValue[2] = string.Empty;
							this.keyNum = 0;
						}
						else if( DevideJaso(MergeJaso(key, string.Empty, string.Empty)).isHangul.Equals("H")
						   && this.keyNum >= 2 )	// 종성으로 넘어가야함 (ㅗㅏ는 제외 => 하나의 모음임)
						{
							// Attaches the consonant as a tentative final and records it in
							// prevJongSung, with the syllable in prevKeyCombination, so a
							// following vowel can move it back out.
							this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], this.keyValue[2]).ToString();
							this.prevJongSung = key;
							this.prevKeyCombination = this.keyCombination;
							this.jongSungNext = true;
						}
						else if( this.keyNum >= 2 )
						{
							// A vowel after a vowel: ㅗ and ㅜ with the listed vowels, and ㅡ with ㅣ,
							// merge into one compound vowel, and keyNum is stepped back so the
							// increment keeps it at 2. Any other pair commits the syllable and the
							// vowel as plain text.
							if( this.keyValue[1].Equals("ㅗ") )
							{
								if( key.Equals("ㅏ") )
								{
									this.keyValue[1] = "ㅘ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else if( key.Equals("ㅐ") )
								{
									this.keyValue[1] = "ㅙ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else if( key.Equals("ㅣ") )
								{
									this.keyValue[1] = "ㅚ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else
								{
									this.keyNum = -1;
									this.keyCombinations += MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString() + key;
									this.keyCombination = string.Empty;
									this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
								}
							}
							else if( this.keyValue[1].Equals("ㅜ") )
							{
								if( key.Equals("ㅓ") )
								{
									this.keyValue[1] = "ㅝ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else if( key.Equals("ㅔ") )
								{
									this.keyValue[1] = "ㅞ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else if( key.Equals("ㅣ") )
								{
									this.keyValue[1] = "ㅟ";
									this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
									this.keyNum--;
								}
								else
								{
									this.keyNum = -1;
									this.keyCombinations += MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString() + key;
									this.keyCombination = string.Empty;
									this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
								}
							}
							else if( this.keyValue[1].Equals("ㅡ") && key.Equals("ㅣ") )
							{
								this.keyValue[1] = "ㅢ";
								this.keyCombination = MergeJaso(this.keyValue[0], this.keyValue[1], string.Empty).ToString();
								this.keyNum--;
							}
							else
							{
								this.keyNum = -1;
								this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;

								this.keyCombinations += this.keyCombination;
								this.keyCombinations += key;
								this.keyCombination = string.Empty;
							}
							Debug.Log("자음+모음+모음");
						}
					}
				}
				else
				{
					// A vowel without an initial consonant is committed as it is, after any
					// building text.
					this.keyValue[0] = this.keyValue[1] = this.keyValue[2] = string.Empty;
					this.keyNum = -1;

					this.keyCombinations += this.keyCombination;

					this.keyCombination = string.Empty;
					this.keyCombinations += key;
					Debug.Log("모음");
				}
				
				// Advances to the next slot; branches that set -1 end at 0.
				this.keyNum++;
			}

			this.KeyBoardInputField.text = this.keyCombinations + this.keyCombination;
		}
	}
	
	
	/// <summary>
	/// Clears the field and all composition state; shiftPressed and the keyboard mode stay
	/// unchanged.
	/// </summary>
	public void TextAllDelete()	// 모든 텍스트 제거
	{
		this.KeyBoardInputField.text = string.Empty;
		this.keyCombinations = string.Empty;
		this.keyCombination = string.Empty;
		this.keyValue[0] = string.Empty;
		this.keyValue[1] = string.Empty;
		this.keyValue[2] = string.Empty;
		this.prevJongSung = string.Empty;
		this.prevKeyCombination = string.Empty;
		
		this.keyNum = 0;
		this.jongSungNext = false;
	}

	/// <summary>
	/// Turns off each BoxCollider found under the panel. For any edge collider named Collider_L,
	/// _R, _T or _B, it zeroes both hit counts on the ColliderItem of that collider's parent.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel)
	{
		BoxCollider[] panelColliders = _panel.GetComponentsInChildren<BoxCollider>();

		for( int i = 0; i < panelColliders.Length; i++ )
		{
			panelColliders[i].enabled = false;

			string _n = panelColliders[i].name;

			if( _n.Equals("Collider_L") || _n.Equals("Collider_R") || _n.Equals("Collider_T") || _n.Equals("Collider_B") )
			{
				panelColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				panelColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}

	/// <summary>
	/// After a one-second wait, enables the first two colliders named EnableCollider_V or
	/// EnableCollider_H, then zeroes the counts on the parents of edge colliders. In the second
	/// loop, the last test decides each collider's state: a collider with a ColliderItem stays on
	/// only when both counts equal 2, and one without a ColliderItem is enabled.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel)
	{
		yield return new WaitForSeconds(1.0f);

		BoxCollider[] panelColliders = _panel.GetComponentsInChildren<BoxCollider>();

		int enableColliderNum = 0;

		for( int i = 0; i < panelColliders.Length; i++ )
		{
			string _n = panelColliders[i].name;

			if( _n.Equals("EnableCollider_V") || _n.Equals("EnableCollider_H") )
			{
				panelColliders[i].enabled = true;
				enableColliderNum++;

				if( enableColliderNum.Equals(2) )
					break;
			}
		}

		for( int i = 0; i < panelColliders.Length; i++ )
		{
			string _n = panelColliders[i].name;

			if( _n.Equals("Collider_L") || _n.Equals("Collider_R") || _n.Equals("Collider_T") || _n.Equals("Collider_B") )
			{
				panelColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				panelColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				panelColliders[i].enabled = false;
			}

			if( panelColliders[i].GetComponent<ColliderItem>() != null )
			{
				if( !panelColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
				   || !panelColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) )
				{
					panelColliders[i].enabled = false;
				}
				else if( panelColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
				        || panelColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) )
				{
					panelColliders[i].enabled = true;
				}
			}
			else
			{
				panelColliders[i].enabled = true;
			}
		}
	}
	
}
