/*
 * Fills one card slot's scrolling tile strip with shuffled numbers from a bingo column. Start
 * builds count consecutive numbers from min and shuffles them, and Update keeps swapping pairs for
 * the first 50 frames. It then labels each tile under tileHolder, spaces the tiles 90 units apart
 * along the scroll axis, shows the scroll view and sets ReadyNow. Finally it asks the gameLogic on
 * the object named "CODE" for the bonus at its BOXID and marks the tiles; hideBonusSpot later
 * hides or reveals that mark.
 */
using UnityEngine;

using System.Collections.Generic;

public class generateNumbers : MonoBehaviour {
	public int setColumn = 0;
	public int BOXID = 0;
	public int min = 1;
	public int max = 15;
	public int count = 5;
	[HideInInspector]
	public List<int> numbers = new List<int>();
	public int ScrollDirection = 1; //1=horz 2=vert
	
	[HideInInspector]
	public bool ReadyNow = false;

	[HideInInspector]
	public int LetterSet = 0;

	public GameObject tileHolder;
	
	private int counterForRandom = 0;
	private bool updateNumbers = false;
	 
	void Start () {
		// setColumn 1–5 picks the B–O range, and 0 keeps the inspector values. Only count numbers
		// from min are used: column 2 with count 5 gives 16–20.
		if(setColumn > 0 ) {
			if(setColumn == 1) {min= 1;max = 15;}
			if(setColumn == 2) {min= 16;max = 30;}
			if(setColumn == 3) {min= 31;max = 45;}
			if(setColumn == 4) {min= 46;max = 60;}
			if(setColumn == 5) {min= 61;max = 75;}
		}
		 
		// The scroll view stays hidden until shuffling is finished.
		transform.FindChild("Scroll View").gameObject.SetActive(false);
		for(int i=0;i<count;i++) {
			numbers.Add(min+i);
		}
		setNumberRandom();
		setNumberRandom();
		setNumberRandom();
		setNumberRandom();
		setNumberRandom();
		setNumberRandom();
		// Example: max 30 gives 29/15 = 1, column I.
		LetterSet = (max-1) / 15;

	}

	private void setNumberRandom() {
		// The int Random.Range excludes count, so indexes run 0..count-1.
		int a = Random.Range(0,count);
		int b = Random.Range(0,count);
		int temp = numbers[b];
		numbers[b] = numbers[a];
		numbers[a] = temp; 
	}
	
	// Update is called once per frame
	void Update () {
		if(counterForRandom < 50) {
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();
			setNumberRandom();

			counterForRandom ++;
		}

		if(counterForRandom >= 50 & !updateNumbers ) {
			ReadyNow = true;
			transform.FindChild("Scroll View").gameObject.SetActive(true);
			updateNumbers = true;
			int numCount = 0;
			// Tile n gets numbers[n], so tileHolder may have at most count children; wild tiles
			// hide their label.
			foreach(Transform t in tileHolder.transform) {
				UILabel theShowLabel = t.GetComponent<UIButton>().transform.FindChild("Label").gameObject.transform.GetComponent<UILabel>();
				int a = numbers[numCount];
				theShowLabel.text = a.ToString();
				if(transform.GetComponent<rollingTiles>().isWild) {
					t.GetComponent<UIButton>().transform.FindChild("Label").gameObject.SetActive(false);
				}
				if(ScrollDirection == 2) {
					t.localPosition = new Vector3(0,(numCount*90),0);
				} else {
					t.localPosition = new Vector3((numCount*90),0,0);
				}
				numCount ++;
			}
			setBonusSpots();
		}
	}

	/// <summary>
	/// Code 1 or 2 shows a time-bonus icon, 3 or any code from 100 up shows a closed chest, and 0
	/// hides the mark.
	/// </summary>
	private void setBonusSpots() {
		int myBonus = GameObject.Find("CODE").transform.GetComponent<gameLogic>().doIHaveABonus(BOXID);
		foreach(Transform t in tileHolder.transform) {
			Transform bonusImage = t.FindChild("bonus");
			if(myBonus == 1) {
				bonusImage.GetComponent<UISprite>().spriteName = "star";
			}
			if(myBonus == 2) {
				bonusImage.GetComponent<UISprite>().spriteName = "powerup2";
			}
			if(myBonus == 3 || myBonus>=100) {
				bonusImage.GetComponent<UISprite>().spriteName = "chess-close";
			}
			bonusImage.GetComponent<UISprite>().transform.localPosition = new Vector3(0,-4,0);
			if(myBonus == 0 ) {
				bonusImage.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Not wild: hide every mark. Wild: reveal the chest face for codes 101–105 and leave other
	/// codes unchanged.
	/// </summary>
	public void hideBonusSpot(bool isWild = false) {
		int myBonus = GameObject.Find("CODE").transform.GetComponent<gameLogic>().doIHaveABonus(BOXID);
		foreach(Transform t in tileHolder.transform) {
			Transform bonusImage = t.FindChild("bonus");
			if(!isWild) {
				bonusImage.gameObject.SetActive(false);
			} else {
				if(myBonus == 101) bonusImage.GetComponent<UISprite>().spriteName = "chess-2x";
				if(myBonus == 102) bonusImage.GetComponent<UISprite>().spriteName = "chees-3x";
				if(myBonus == 103) bonusImage.GetComponent<UISprite>().spriteName = "chess-5x";
				if(myBonus == 104) bonusImage.GetComponent<UISprite>().spriteName = "chess-100";
				if(myBonus == 105) bonusImage.GetComponent<UISprite>().spriteName = "chess-game-over";
			}
		}
	}
}
