/*
 * Runs one scrolling number tile. Update steps the tile's wrap-content row to the next child every
 * Speed seconds, or every 1.5 s for wild tiles. stopScroll handles a click on a number label: it
 * checks the number against gameLogic.activeBall, shows the correct or wrong overlay, and reports
 * hits, lost hearts and bonus spots to the gameLogic on "CODE". The CORRECT and stopScrolling
 * flags, shared by both methods, freeze the tile once it is stopped or solved.
 */
using UnityEngine;

public class rollingTiles : MonoBehaviour
{
	public UISprite correctSelection;
	public UIWidget wrongSelection;
	public bool CORRECT;
	public int direction;
	public float Speed;
	public bool isWild;
	private float timer;
	private int index;
	public UIScrollView scrollView;
	private int lastSnap;
	private bool  stopScrolling;

	// Use this for initialization
	void Start ()
	{
		// Both overlays start hidden; stopScroll shows one of them after judging a stopped value.
		if (correctSelection != null)
			correctSelection.gameObject.SetActive (false);
		if (wrongSelection != null)
			wrongSelection.gameObject.SetActive (false);
		// With int arguments the upper bound is excluded, so the tile starts on a random row from
		// 0 to 13.
		index = Random.Range (0, 14);
		lastSnap = index;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Speed is re-read every frame, so changes to gameLogic.tileSpeed apply at the next step.
		Speed = gameLogic.tileSpeed;
		timer -= Time.deltaTime;
		// A tile outside the active letter set keeps re-centring on the row it last showed instead
		// of advancing; wild tiles always scroll.
		if (GetComponent<generateNumbers> ().LetterSet != gameLogic.LetterSet & !isWild) {
			transform.FindChild ("Scroll View").transform.FindChild ("UIWrap Content").transform.GetChild (lastSnap).GetComponent<UICenterOnClick> ().OnClick ();	
		} else {
			if (!stopScrolling) {
				if (timer <= 0) {
					// Centre on the current row and remember it as lastSnap, then advance index by
					// direction.
					transform.FindChild ("Scroll View").transform.FindChild ("UIWrap Content").transform.GetChild (index).GetComponent<UICenterOnClick> ().OnClick ();
					lastSnap = index;
					index += direction;
					// Wrap in both directions: with count 10, stepping -1 from 0 gives 9, and
					// stepping +1 from 9 gives 0.
					if (index < 0)
						index = GetComponent<generateNumbers> ().count - 1;
					if (index >= GetComponent<generateNumbers> ().count)
						index = 0;
					timer = Speed;
					if (isWild)
						timer = 1.5f;
				}
			}
		}
	}
	
	/// <summary>
	/// The value label must sit four levels below the object whose generateNumbers BOXID identifies
	/// the action.
	/// </summary>
	public void stopScroll (UILabel value)
	{
		// A solved tile ignores further clicks.
		if(CORRECT)return;

		int BONUSPOSITIONID = GetComponent<generateNumbers> ().BOXID;
		gameLogic GameLogic = GameObject.Find ("CODE").GetComponent<gameLogic> ();

		if (isWild) {
			// A wild tile accepts any value, marks its spot and locks itself at once.
			int actionID = value.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<generateNumbers> ().BOXID;
			bool bonusHit = GameLogic.bonusActionCheck (actionID, true);
			
			GameLogic.setWildSpotClick (BONUSPOSITIONID);
			value.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<generateNumbers> ().hideBonusSpot (isWild);
			
			CORRECT = true;
			stopScrolling = true;
		} else {
			bool correctActionTile = true;
			if (GetComponent<generateNumbers> ().LetterSet != gameLogic.LetterSet)// stop a smart generate pressing
				correctActionTile = false;
			
			if (!correctActionTile)
				return;
			
			if (!GameLogic.allowClick ())
				return;

			// first stop;
			if (!stopScrolling)
				stopScrolling = true;
			else {	
				// stop scroll on a subsequent click. 
				wrongSelection.gameObject.SetActive (false);
				stopScrolling = false;
				GameLogic.reduceHeart ();
				AudioController.Play ("buttonPressSimple");
				return;
			}
			
			// new stop
			if (int.Parse (value.text) == gameLogic.activeBall) {
				AudioController.Play ("buttonPress");
				correctSelection.gameObject.SetActive (true);
				// setColumn values 1 to 5 pick the colour; any other value leaves the sprite as it
				// was.
				int getColor = GetComponent<generateNumbers> ().setColumn;
				if (getColor == 1)
					correctSelection.spriteName = "purple";
				if (getColor == 2)
					correctSelection.spriteName = "blue";
				if (getColor == 3)
					correctSelection.spriteName = "orange";
				if (getColor == 4)
					correctSelection.spriteName = "red";
				if (getColor == 5)
					correctSelection.spriteName = "green";
				
				correctSelection.gameObject.transform.FindChild ("NMBER").transform.GetComponent<UILabel> ().text = value.text;
				
				CORRECT = true;
				
				int actionID = value.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<generateNumbers> ().BOXID;
				bool bonusHit = GameLogic.bonusActionCheck (actionID, correctActionTile);
				value.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<generateNumbers> ().hideBonusSpot (false);
				GameLogic.numberHit (bonusHit, BONUSPOSITIONID);
			} else {
				// The tile stays stopped with the wrong overlay shown; the next click restarts it
				// and costs another heart.
				wrongSelection.gameObject.SetActive (true);
				GameLogic.reduceHeart ();
				AudioController.Play ("tabSound");
			}
		}
	}
}
