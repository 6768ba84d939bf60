/*
 * Runs one round of the bingo game. After a countdown, it calls the shuffled numbers 1–75 one at a
 * time on a timer and shows the upcoming calls as lettered targets. It also counts down a round
 * clock that pauses during touch bonuses. Tile scripts report hits, wild spots and bonus tiles
 * back through numberHit, setWildSpotClick and bonusActionCheck, which fill a 25-slot selection
 * grid and update points, hearts and multiplier counters. A bingo claim tests that grid against
 * line patterns for the chosen card. Each ending (a claim, the clock, hearts or a game-over chest)
 * goes through GameOverScreens, which applies multipliers, reports scores and, in a match, reports
 * the result and reloads the first scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gameLogic : MonoBehaviour {
	/// <summary>
	/// Static, so the value survives scene reloads and other scripts can reach it; gameProcess
	/// stores the number just called here.
	/// </summary>
	public static int activeBall = 0;
	
	public UIPanel gameScreen;
	
	public List<UISprite> targetSet;
	public UISlider timerNextCall;
	public UISlider timerSlider;
	public UILabel timerLabel;
	public UISlider heartSlider;
	public UILabel heartLabel;
	public UISlider pointsSlider;
	public UILabel pointsLabel;
	public UISlider bonusSlider;
	public UILabel bonusLabel;
	public List<UISprite> powerUpIcons;
	public GameObject bonusHeart;
	public GameObject penalityDisplay;
	public UISprite theBingoPatternCard;
	public GameObject GameOverObject;
	public UILabel gameOverScore;
	public GameObject GameOverSuccess;
	public GameObject GameOverFail;
	public GameObject nextLevelButton;
	public UILabel timerResultLabel;
	
	public UIButton audioOn;
	public UIButton audioOff;

	public static float tileSpeed = 0.75f;
	/// <summary>
	/// Column index of the ball just called, 0 for B up to 4 for O, and -1 until the first call.
	/// </summary>
	public static int LetterSet = -1;
	/// <summary>
	/// Card choice 1–6 selects the winning rule in checkCardForBingo; the card picker sets it and
	/// mode 3 advances it after a win.
	/// </summary>
	public static int GAMECARD = 1;
	/// <summary>
	/// Mode 2 stops the round clock, mode 1 shows the finishing time, and mode 3 also offers the
	/// next card.
	/// </summary>
	public static int GAMEMODE = 1;

	/// <summary>
	/// Points and bonus counts that the progress sliders are measured against.
	/// </summary>
	private int maxpoints = 1500;
	private int maxbonuses = 6;

	/// <summary>
	/// Hearts act as lives: reduceHeart ends the round at zero and addHeart caps them at maxHearts.
	/// </summary>
	private float currentHearts = 10;
	private float maxHearts = 10;	

	/// <summary>
	/// Round clock in seconds, counted down in Update; maxTimer is kept to work out elapsed time.
	/// </summary>
	private float gameTimer = 240;
	private float maxTimer = 240;

	/// <summary>
	/// Seconds between automatic ball calls.
	/// </summary>
	private float resetBallTimer = 5;

	public List<GameObject> gameOverHideObjects;
	public List<GameObject> history;
	public GameObject foldButton;
	public GameObject exitButton;

	/// <summary>
	/// All 75 ball numbers; Start shuffles them into the call order, so the order written here does
	/// not matter.
	/// </summary>
	private int[] numberSet = new int[] {1, 16, 31, 46, 61,
										2 ,17 ,32 ,47 ,62,
										3 ,18, 33, 48, 63,
										4, 19, 34, 49, 64,
										5, 20, 35, 50, 65,
										6 ,21, 36, 51, 66,
										7, 22, 37, 52, 67,
										8 ,23, 38, 53, 68,
										9, 24, 39, 54, 69,
										10, 25, 40, 55, 70,
										11, 26, 41, 56, 71,
										12, 27, 42, 57, 72,
										13, 28, 43, 58, 73,
										14, 29, 44, 59, 74,
										15, 30, 45, 60, 75};
	
	/// <summary>
	/// Bonus code per card slot, indexed by BOXID: 0 none, 1 or 2 a time bonus, 3 a random chest,
	/// 101–105 a fixed chest.
	/// </summary>
	private int[] bonusObject = new int[25];
	/// <summary>
	/// Copy of a slot's bonus code once collected; a non-zero entry blocks a second collection.
	/// </summary>
	private int[] bonusObjectGot = new int[25];

	/// <summary>
	/// Twelve five-slot lines over the 25-slot grid, filled by initialSetupCards.
	/// </summary>
	private int[][] CARDPATTERNS_ = new int[12][];
	private List<BitArray> cardPatterns = new List<BitArray>();
	/// <summary>
	/// Slots the player has marked, set by numberHit and setWildSpotClick and read by the pattern
	/// counts.
	/// </summary>
	private BitArray currentSelections = new BitArray(25, false);

	/// <summary>
	/// How many 2x, 3x and 5x chests were opened; GameOverScreens applies them to the final score.
	/// </summary>
	private int times2 = 0;
	private int times3 = 0;
	private int times5 = 0;
	
	public int points = 0;

	private int bonusCount = 0;

	/// <summary>
	/// While above zero, both the round clock and the ball timer pause; numberHit reopens it for 2
	/// seconds and time bonuses for 4 or 5.
	/// </summary>
	private float touchBonusTimer = 0;
	/// <summary>
	/// Becomes true once the countdown audio has stopped; no balls are called before then.
	/// </summary>
	private bool allowStart = false;
	private int currentNumberCounter = 0;
	private float currentBallTimer = 0;
	private bool BINGO = false;
	private bool pauseTimer = false;
	private bool gameOver = false;
	/// <summary>
	/// False only until the first Update, which runs the one-time countdown setup.
	/// </summary>
	private bool startNow = false;

	private bool audioState = true;
	void Start () {
		BINGO = false;

		// In a match, the seed comes from the hash of the stored match string, so the shuffle
		// below repeats for that string; a hash of zero or less falls back to 1111. Outside a
		// match the tick count seeds it.
		if (PlayerPrefs.HasKey("CurrentMatch")) {
			int gameSeed = PlayerPrefs.GetString("CurrentMatch").GetHashCode();
			if (gameSeed > 0) Random.seed = gameSeed;
			else Random.seed = 1111;
			Debug.Log ("Using fixed seed of: " + gameSeed);
		} else {
			Random.seed = System.Environment.TickCount;
		}

		theBingoPatternCard.spriteName = "card0"+GAMECARD.ToString();

		// Hide the pattern card and penalty banner until a failed claim shows them.
		hideShowCardPAttern();

		// The patterns must exist before any claim is checked.
		initialSetupCards();

		// Targets stay hidden through the countdown; Update reveals the first one.
		foreach(UISprite target in targetSet) {
			target.gameObject.SetActive(false);
		}

		// Shuffle the call order 25 times using the seeded generator.
		for(int l=0;l<25;l++){
			numberSet = Randomize(numberSet);
		}

		if(!PlayerPrefs.HasKey("CurrentMatch")) {
			exitButton.SetActive(true);
			// Single player: the centre slot gets chest 101–104, because Random.Range(1,5) yields
			// 1–4. Each group of five slots gets one time bonus of 1 or 2. The integer
			// Random.Range excludes its upper bound, so Random.Range(0,4) picks slot 0–3.
			bonusObject[12] = Random.Range(1,5) + 100;
			bonusObject[Random.Range(0,4)] = Random.Range(1,3); //down column one
			bonusObject[Random.Range(5,9)] = Random.Range(1,3); //down column two
			int th = Random.Range(10,14);
			// Slot 12 already holds the centre chest, so a draw of 12 moves to 11.
			if(th == 12) th = 11;
			bonusObject[th] = Random.Range(1,3); //down column three - cant use center slot
			Debug.Log (th + " : " + "C");
			bonusObject[Random.Range(15,19)] = Random.Range(1,3); //down column four
			bonusObject[Random.Range(20,24)] = Random.Range(1,3); //down column five
		} else {
			exitButton.SetActive(false);
			// In a match there are no time bonuses and the centre is always the 2x chest.
			bonusObject[12] = 101;
		}

		foldButton.SetActive(false);

		// Read the current volume so the toggle buttons start in the matching state.
		if(AudioController.GetGlobalVolume() == 1) audioState = true;
		else audioState = false;
		setAudioState();
	}

	public void turnAudioOff() {
		audioState = false;
		setAudioState();
	}
	public void turnAudoioOn() {
		audioState = true;
		setAudioState();
	}
	/// <summary>
	/// Always mutes and saves 0 first, then, when audioState is on, restores music at 0.5 and
	/// global volume at 1 and saves 1. The visible button is the one that switches to the other
	/// state.
	/// </summary>
	private void setAudioState() {
		audioOn.gameObject.SetActive(true);
		audioOff.gameObject.SetActive(false);
		AudioController.SetCategoryVolume("Music",0.0f);
		AudioController.SetGlobalVolume(0.0f);
		PlayerPrefs.SetFloat("AUDIOCONTROLL",0);
		PlayerPrefs.Save();
		if(audioState) {
			AudioController.SetCategoryVolume("Music",0.5f);
			audioOn.gameObject.SetActive(false);
			audioOff.gameObject.SetActive(true);
			AudioController.SetGlobalVolume(1.0f);
			PlayerPrefs.SetFloat("AUDIOCONTROLL",1.0f);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Builds a new array by drawing a random remaining element each step, so every ordering can
	/// come out. The input is left as it is and the result has the same length.
	/// </summary>
	public int[] Randomize (int[] numbers)
	{		
		var newArray = new List<int>();
		var oldArray = new List<int>(numbers);
		while (oldArray.Count > 0) {
			var nextIndex = Random.Range (0, oldArray.Count);
			newArray.Add (oldArray [nextIndex]);
			oldArray.RemoveAt (nextIndex);
		}		
		return newArray.ToArray ();
	}
	
	// Update is called once per frame
	void Update () {
		// First frame only: hide the called-number history and start the countdown voice and the
		// in-game music.
		if (!startNow) {
			foreach(GameObject h in history) {
				h.SetActive(false);
			}
			startNow = true;
			AudioController.Play("ReadySetGo");
			timerNextCall.value = 1;
			AudioController.PlayMusic("inGame",50);
		}

		// After game over nothing below runs, so clocks, ball calls and labels freeze.
		if (gameOver == true) {
			return;
		}

		heartLabel.text = ((int)currentHearts).ToString() + " / " + ((int)maxHearts).ToString();
		heartSlider.value = currentHearts/maxHearts;

		// While the countdown plays, only the full clock is shown. Once it stops, the first target
		// appears and the targets fill from the call order.
		if(AudioController.IsPlaying("ReadySetGo") && allowStart == false) {
			System.TimeSpan nextTime = System.TimeSpan.FromSeconds (gameTimer);			
			timerLabel.text = string.Format("{0:D2}:{1:D2}", nextTime.Minutes, nextTime.Seconds);
		} else {
			if(allowStart == false) {
				allowStart = true;
				int so = 0;
				foreach(UISprite target in targetSet) {
					if(so < 1) target.gameObject.SetActive(true);
					so++;
				}
				setTargets();
			}

		}

		if (allowStart) {
		// Any positive touchBonusTimer pauses both the round clock and the ball timer for that
		// frame.
		if(touchBonusTimer > 0) {
				touchBonusTimer -= Time.deltaTime;
				pauseTimer = true;
		} else {
			pauseTimer = false;
		}

		gameProcess();
		// Mode 2 never decrements the clock, so its round ends only by a claim, by hearts or by a
		// game-over chest.
		if (!pauseTimer && GAMEMODE != 2)
				gameTimer -= Time.deltaTime;

		// At zero or below the round ends as a failure. Example: 240 seconds left shows 04:00.
		if(gameTimer > 0)
		{
			timerSlider.value = gameTimer/maxTimer;
			System.TimeSpan nextTime = System.TimeSpan.FromSeconds (gameTimer);			
			timerLabel.text = string.Format("{0:D2}:{1:D2}", nextTime.Minutes, nextTime.Seconds);
		} else {
			gameOver = true;
			GameOverScreens(false);
		}

			// Points fill their bar against 1500 and bonuses against 6.
			pointsSlider.value = points / (float)maxpoints;
			pointsLabel.text = points.ToString();
			bonusSlider.value = bonusCount / (float)maxbonuses;
		}

	}

	/// <summary>
	/// Bonus code for a slot, which tiles read to decorate themselves.
	/// </summary>
	public int doIHaveABonus(int value) {
		return bonusObject[value];
	}

	/// <summary>
	/// Collects the bonus at a slot once. It returns false if the slot has no bonus or it was
	/// already collected; otherwise it counts the bonus, applies its effect and returns true.
	/// </summary>
	public bool bonusActionCheck(int value,bool match) {
		if( bonusObject[value] == 0) return false;
		if( bonusObjectGot[value] != 0) return false;

		string actionValue = string.Empty;
		bonusCount ++;
		if( bonusObject[value] == 1) {
			actionValue = "star";
			touchBonusTimer = 4f;
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("timeBonus");
		}
		if( bonusObject[value] == 2) {
			actionValue = "powerup2";
			touchBonusTimer = 5f;
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("timeBonus");
		}

		int finalBonus = 0;
		// Code 3 draws chest 1, 2 or 3 (2x, 3x or 5x); codes 101–105 map to chests 1–5.
		if( bonusObject[value] == 3) {
			finalBonus = Random.Range(1,4);
		}
		if(bonusObject[value] == 101) finalBonus = 1; //2x
		if(bonusObject[value] == 102) finalBonus = 2; //3x
		if(bonusObject[value] == 103) finalBonus = 3; //5x
		if(bonusObject[value] == 104) finalBonus = 4; //minus
		if(bonusObject[value] == 105) finalBonus = 5; //gameover

		if( finalBonus == 1) {
			actionValue = "chess-2x";
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("bonus");
			times2 ++;
		}
		if( finalBonus == 2) {
			actionValue = "chees-3x";
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("bonus");
			times3 ++;
		}
		if( finalBonus == 3) {
			actionValue = "chess-5x";
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("bonus");
			times5 ++;
		}		
		if( finalBonus == 4) {
			actionValue = "chess-100";
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("badBonus");
			// The minus chest costs 100 points, floored at 0 as a wrong claim is.
			points -= 100;
			if(points < 0) points = 0;
		}
		if( finalBonus == 5) {
			actionValue = "chess-game-over";
			AudioController.Play("voiceBonus",100,1.5f,0);
			AudioController.Play("badBonus");
			// A game-over chest ends the round at once, but the icon and collected flag below are
			// still set.
			gameOver = true;
			GameOverScreens(false);
		}

		bool done = false;
		// The bonus goes into the first power-up icon that is not fully opaque; if every icon is
		// opaque, the bonus still applies but is not shown.
		foreach(UISprite powerupItem in powerUpIcons) {
			if(!done && powerupItem.alpha < 1  ) {
				powerupItem.alpha = 1;
				powerupItem.spriteName = actionValue;
				done = true;
			}
		}
		bonusObjectGot[value]  = bonusObject[value];
		return true;
	}

	/// <summary>
	/// Zeroing the ball timer makes the next gameProcess call a new ball at once. A hit within 2
	/// seconds of the previous one, or during a time bonus, scores 100 instead of 10 and adds a
	/// heart; then the 2-second window restarts. Example: two quick hits score 10 and then 100.
	/// </summary>
	public void numberHit(bool audioActiveAlready , int boxid) {
		currentBallTimer = 0;
		points += 10;
		if(touchBonusTimer > 0) {
			if(!audioActiveAlready) {
				AudioController.Play("voiceBonus",100,1.5f,0);
				AudioController.Play("timeBonus");
			}
			addHeart();
			points += 90;
		}
		touchBonusTimer = 2;
		currentSelections[boxid] = true;
	}
	/// <summary>
	/// Marks a wild slot without scoring or touching the timers.
	/// </summary>
	public void setWildSpotClick (int boxid) {
		currentSelections[boxid] = true;
	}

	/// <summary>
	/// While the ball timer runs, it counts down unless paused and drives the next-call slider. At
	/// zero it calls numberSet[currentNumberCounter], plays its audio and refreshes the targets
	/// while the counter still points at that ball, then advances. history needs an entry for each
	/// number 1–75, and after the 75th call the order repeats from the start.
	/// </summary>
	public void gameProcess() {
		if (currentBallTimer > 0) {
			if(!pauseTimer) currentBallTimer -= Time.deltaTime;
			timerNextCall.value = currentBallTimer/resetBallTimer;
		} else {
			// Example: ball 47 gives (47-1)/15 = 3, column G.
			LetterSet = (numberSet[currentNumberCounter]-1) / 15;
			activeBall = numberSet[currentNumberCounter];
			AudioController.Play(numberSet[currentNumberCounter].ToString());
			currentBallTimer = resetBallTimer;
			setTargets();
			currentNumberCounter ++;
			history[activeBall-1].SetActive(true);
			if( currentNumberCounter > 74 ) currentNumberCounter = 0;
		}
	}

	/// <summary>
	/// Clicks are allowed only while hearts remain.
	/// </summary>
	public bool allowClick() {
		if (currentHearts > 0 ) return true;
		return false;
	}

	/// <summary>
	/// Losing the last heart ends the round as a failure.
	/// </summary>
	public void reduceHeart() {
		currentHearts --;
		if(currentHearts <= 0) {
			gameOver = true;
			GameOverScreens(false);
		}
	}
	/// <summary>
	/// Caps hearts at maxHearts and replays the heart animation from the start, even when already
	/// full.
	/// </summary>
	public void addHeart() {
		currentHearts ++;
		if(currentHearts > maxHearts) currentHearts = maxHearts;
		bonusHeart.SetActive(true);
		bonusHeart.transform.GetComponent<TweenAlpha>().ResetToBeginning();
		bonusHeart.transform.GetComponent<TweenScale>().ResetToBeginning();
		bonusHeart.transform.GetComponent<TweenAlpha>().PlayForward();
		bonusHeart.transform.GetComponent<TweenScale>().PlayForward();
	}

	public void startGameFadeIn() {

	}

	/// <summary>
	/// Fades the game panel with its TweenAlpha.
	/// </summary>
	public void startFadeOut() {
		gameScreen.GetComponent<TweenAlpha>().PlayForward();
	}
	
	/// <summary>
	/// Forfeits the current Cashplay game and returns to scene 0.
	/// </summary>
	public void endGameNow() {
		Debug.Log ("End Game");
		Cashplay.Client.ForfeitGame();

		Application.LoadLevel(0);
	}

	/// <summary>
	/// Cards 1–3 need at least one line from one group; cards 4–6 need a line from each of two
	/// groups and count both. In a match the card is ignored and any line from patterns 5–9 or 0–4
	/// counts. horzPatternCount checks patterns 5–9, vertPatternCount checks 0–4 and
	/// diagPatternCount checks 10–11.
	/// </summary>
	public void checkCardForBingo() {
		int isBingomatch = 0;
		if(GAMECARD == 1) {
			isBingomatch = horzPatternCount();
		}
		if(GAMECARD == 2) {
			isBingomatch = vertPatternCount();
		}
		if(GAMECARD == 3) {
			isBingomatch = diagPatternCount();
		}
		if(GAMECARD == 4) {
			int totalA = horzPatternCount();
			int totalB = vertPatternCount();
			isBingomatch = 0;
			if (totalA > 0 && totalB > 0) isBingomatch = totalA + totalB;
		}
		if(GAMECARD == 5) {
			int totalA = diagPatternCount();
			int totalB = vertPatternCount();
			isBingomatch = 0;
			if (totalA > 0 && totalB > 0) isBingomatch = totalA + totalB;
		}
		if(GAMECARD == 6) {
			int totalA = diagPatternCount();
			int totalB = horzPatternCount();
			isBingomatch = 0;
			if (totalA > 0 && totalB > 0) isBingomatch = totalA + totalB;
		}

		if(PlayerPrefs.HasKey("CurrentMatch")) {
			int totalA = horzPatternCount();
			int totalB = vertPatternCount();
			isBingomatch = 0;
			if(totalA > 0)isBingomatch = totalA;
			else if(totalB > 0)
				isBingomatch = totalB;
		}
		Debug.Log("bingo patterns " + isBingomatch);

		// A failed claim shows the required pattern and the penalty and costs 100 points, floored
		// at 0; the round goes on.
		if(isBingomatch == 0) {
			AudioController.Play("badBingo");
			AudioController.Play("keepGoing",100,0.5f,0);
			theBingoPatternCard.gameObject.SetActive(true);
			theBingoPatternCard.gameObject.transform.GetComponent<TweenAlpha>().ResetToBeginning();
			theBingoPatternCard.gameObject.transform.GetComponent<TweenAlpha>().PlayForward();
			penalityDisplay.SetActive(true);
			penalityDisplay.transform.GetComponent<TweenAlpha>().ResetToBeginning();
			penalityDisplay.transform.GetComponent<TweenScale>().ResetToBeginning();
			penalityDisplay.transform.GetComponent<TweenAlpha>().PlayForward();
			penalityDisplay.transform.GetComponent<TweenScale>().PlayForward();
			points -= 100;
			if(points < 0) points = 0;
		} else {
			BINGO = true;
			gameOver = true;
			GameOverScreens(true);
		}

	}
	/// <summary>
	/// Multipliers stack by type and by count. Example: 200 points with one 2x and one 3x becomes
	/// 400 and then 1200; two 2x chests give 200 × 2 × 2 = 800.
	/// </summary>
	private void GameOverScreens(bool success) {
		// Captured before mode 3 can advance GAMECARD, so scores are recorded against the card
		// just played.
		int playedCard = GAMECARD;

		if(times2 > 0 ) points = (points * 2) * times2;
		if(times3 > 0 ) points = (points * 3) * times3;
		if(times5 > 0 ) points = (points * 5) * times5;

		foreach( GameObject hideObject in gameOverHideObjects) {
			hideObject.SetActive(false);
		}
		GameOverObject.SetActive(true);
		GameOverFail.SetActive(false);
		GameOverSuccess.SetActive(false);

		if(success) {
			AudioController.Play("bingo");
			GameOverSuccess.SetActive(true);
		}
		else {
			AudioController.Play("gameover");
			GameOverFail.SetActive(true);
		}

		gameOverScore.text = points.ToString();

		timerResultLabel.gameObject.SetActive(false);
		if(GAMEMODE == 1) {
			nextLevelButton.SetActive(false);
			timerResultLabel.gameObject.SetActive(true);
			// Elapsed seconds. Example: 150.5 seconds left shows 89.50.
			float secondsDone = maxTimer - gameTimer;
			if(success)timerResultLabel.text = "your time was: " + secondsDone.ToString("F2") + " seconds";
		}
		if(GAMEMODE == 2) {
			nextLevelButton.SetActive(false);
		}
		if(GAMEMODE == 3) {
			nextLevelButton.SetActive(true);
			timerResultLabel.gameObject.SetActive(true);
			float secondsDone = maxTimer - gameTimer;
			if(success) {
				timerResultLabel.text = "your time was: " + secondsDone.ToString("F2") + " seconds";
				GAMECARD ++;
				// Card 6 wraps to 1.
				if(GAMECARD > 6) GAMECARD = 1;
			}
		}

		Debug.Log ("in game over, check for multi-player and update scores");
		mainMenu.updateScores(playedCard,(maxTimer - gameTimer),points,BINGO);

		// Interstitial ads show only outside a match, and only when the stored ad flag is not
		// "true".
		if(!PlayerPrefs.GetString("BrainyAdsRemoved").Equals("true") && !PlayerPrefs.HasKey("CurrentMatch")) 
		{
			Debug.Log ("Show AL Ad");
			AppLovin.ShowInterstitial();
		}
	 	// In a match the key is cleared, the final multiplied score is reported to Cashplay and
	 	// the first scene loads.
	 	if(PlayerPrefs.HasKey("CurrentMatch"))
	 	{
			Debug.Log ("in game over multi-player");
	 		PlayerPrefs.DeleteKey("CurrentMatch");
			Cashplay.Client.ReportGameFinish(points);
			Application.LoadLevel(0);
	 	}
	}

	
	public void hideShowCardPAttern() {
		theBingoPatternCard.gameObject.SetActive(false);
		penalityDisplay.SetActive(false);
	}

	/// <summary>
	/// Counts how many of patterns 5–9 have all five slots marked; the other two counts work the
	/// same way over 0–4 and 10–11.
	/// </summary>
	private int horzPatternCount() {
		int countPatterns = 0;
		bool foundPattern = false;
		for(int s=5;s<10;s++) {
			foundPattern = true;
			foreach(int element in CARDPATTERNS_[s]) {
				if(!currentSelections[element]) foundPattern = false;
			}
			if(foundPattern) countPatterns ++;
		}
		return countPatterns;
	}

	private int vertPatternCount() {
		int countPatterns = 0;
		bool foundPattern = false;
		for(int s=0;s<5;s++) {
			foundPattern = true;
			foreach(int element in CARDPATTERNS_[s]) {
				if(!currentSelections[element]) foundPattern = false;
			}
			if(foundPattern) countPatterns ++;
		}
		return countPatterns;
	}

	private int diagPatternCount() {
		int countPatterns = 0;
		bool foundPattern = false;
		for(int s=10;s<12;s++) {
			foundPattern = true;
			foreach(int element in CARDPATTERNS_[s]) {
				if(!currentSelections[element]) foundPattern = false;
			}
			if(foundPattern) countPatterns ++;
		}
		return countPatterns;
	}

	/// <summary>
	/// Swaps two call-order entries chosen from indexes 0–73.
	/// </summary>
	private void setNumberRandom() {
		int a = Random.Range(0,74);
		int b = Random.Range(0,74);
		int temp = numberSet[b];
		numberSet[b] = numberSet[a];
		numberSet[a] = temp; 
	}

	/// <summary>
	/// Target k shows the number k places ahead of the call counter, wrapping after the 75th,
	/// coloured and lettered by its column.
	/// </summary>
	private void setTargets() {
		int setTrackNumber = 0;
		foreach(UISprite target in targetSet) {
			// Example: with the counter at 74, target 2 reads index 76 % 75 = 1.
			int targetNumber = numberSet[(currentNumberCounter + setTrackNumber) % 75];
			int letterSet = (targetNumber-1) / 15;
			if(letterSet == 0 ) {
				target.spriteName = "purple";
				target.transform.FindChild("LETTER").transform.GetComponent<UILabel>().text = "B";
			}
			if(letterSet == 1 ) {
				target.spriteName = "blue";
				target.transform.FindChild("LETTER").transform.GetComponent<UILabel>().text = "I";
			}
			if(letterSet == 2 ) {
				target.spriteName = "orange";
				target.transform.FindChild("LETTER").transform.GetComponent<UILabel>().text = "N";
			}
			if(letterSet == 3 ) {
				target.spriteName = "red";
				target.transform.FindChild("LETTER").transform.GetComponent<UILabel>().text = "G";
			}
			if(letterSet == 4 ) {
				target.spriteName = "green";
				target.transform.FindChild("LETTER").transform.GetComponent<UILabel>().text = "O";
			}

			target.transform.FindChild("NMBER").transform.GetComponent<UILabel>().text = targetNumber.ToString();
			setTrackNumber ++;
		}
	}
	/// <summary>
	/// Indexes 0–4 are consecutive runs, 5–9 step by 5, and 10–11 are the two diagonals through
	/// centre slot 12.
	/// </summary>
	private void initialSetupCards() {

		CARDPATTERNS_[0] = new int[] {0,1,2,3,4}; //--
		CARDPATTERNS_[1] = new int[] {5,6,7,8,9}; //--
		CARDPATTERNS_[2] = new int[] {10,11,12,13,14}; //--
		CARDPATTERNS_[3] = new int[] {15,16,17,18,19}; //--
		CARDPATTERNS_[4] = new int[] {20,21,22,23,24}; //--
		CARDPATTERNS_[5] = new int[] {0,5,10,15,20};  //|
		CARDPATTERNS_[6] = new int[] {1,6,11,16,21};
		CARDPATTERNS_[7] = new int[] {2,7,12,17,22};
		CARDPATTERNS_[8] = new int[] {3,8,13,18,23};
		CARDPATTERNS_[9] = new int[] {4,9,14,19,24};
		CARDPATTERNS_[10] = new int[] {0,6,12,18,24}; //\
		CARDPATTERNS_[11] = new int[] {4,8,12,16,20};

	}

	/// <summary>
	/// Maps each input value of 1 to true and anything else to false in an 80-slot array; slots
	/// past the input stay false.
	/// </summary>
	private bool[] convertIntArrayToBool(int[] dataPoints) {
		bool[] CardData = new bool[80];
		for(int u=0;u<dataPoints.Length;u++) {
			CardData[u] = (dataPoints[u] == 1) ? true : false;
		}
		return CardData;
	}

	/// <summary>
	/// Advances to the next card, wrapping 6 to 1, then reloads the game scene.
	/// </summary>
	public void nextLevelFold() {
		GAMECARD ++;
		if(GAMECARD > 6) GAMECARD = 1;
		nextLevel();
	}
	public void nextLevel() {
		Application.LoadLevel(1);
	}
	/// <summary>
	/// Reloads the game scene with the same card.
	/// </summary>
	public void tryAgain() {
		Application.LoadLevel(1);
	}
}
