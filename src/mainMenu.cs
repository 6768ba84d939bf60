/*
 * Runs the main menu scene. It shows and hides screens by tweening their alpha and keeps the audio
 * toggle in step with a saved volume. It starts games by setting gameLogic's static mode and card
 * and then loading scene 1. It also keeps a top-ten record table in PlayerPrefs for each mode and
 * card. Start must run first: it may wipe prefs once, restores the saved volume and subscribes the
 * Cashplay and purchase handlers. getScores fills the shared static holders and the labels, and
 * updateScores merges a new result into the stored ten.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Cashplay;
using System;

public class mainMenu : MonoBehaviour
{
    public UIButton audioOn, audioOff;
	public UIPanel MAINmenuPANEL;    
	public UIWidget mainScreen, howToPlay, gameModes, cardSelect, loadingScreen, highScores;
	public UITexture loadingTExt;
	/// <summary>
	/// True while global volume is full; setAudioState reads it to choose the muted or unmuted
	/// branch.
	/// </summary>
	bool audioState = true;

	/// <summary>
	/// Row i of THESCORES and THETIME shows storage slot i, so getScores needs all ten entries of
	/// each array assigned.
	/// </summary>
	public UILabel[] THESCORES = new UILabel[10];	
	public UILabel[] THETIME = new UILabel[10];

	/// <summary>
	/// Shared statics: getScores replaces both arrays, while updateScores overwrites loaded slots
	/// in place.
	/// </summary>
	public static int[] scoresHolder = new int[10];
	public static float[] timeHolder = new float[10];

	/// <summary>
	/// Lets Update set the music category volume once, on the first frame after Start.
	/// </summary>
	bool isset = false;
	void Start()
	{
		if (!PlayerPrefs.GetString("BrainyAdsRemoved").Equals("true"))
		{

            Debug.Log("Init AL");
		
			AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
			
		}
		
       

        // On a run with no RESET key, every pref is deleted, including the ads flag and all score
        // slots. RESET is then set so the wipe happens only once.
        if (!PlayerPrefs.HasKey("RESET"))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("RESET", 1);
            PlayerPrefs.Save();
        }


		AudioController.PlayMusic ("gameMusic");
		hideAllScreens ();
		mainScreen.alpha = 1;
        // Any restored volume other than exactly 1 counts as off. For example, 0.5 makes
        // audioState false, and setAudioState then forces the volume to 0.
        if(PlayerPrefs.HasKey ("AUDIOCONTROLL"))
        {
            AudioController.SetGlobalVolume(PlayerPrefs.GetFloat("AUDIOCONTROLL"));
        }
		if (AudioController.GetGlobalVolume () == 1) {
			audioState = true;
		} else {
			audioState = false;
		}
		setAudioState ();

		// A Cashplay match always plays mode 1 with card 4, overriding whatever the menu chose.
		// The match id is kept in PlayerPrefs under CurrentMatch.
		Cashplay.Client.OnGameStarted += delegate(string matchId)
		{
			Debug.Log("[CashPlay.SimpleGame] Game started match: " + matchId);

			PlayerPrefs.SetString("CurrentMatch", matchId);
			gameLogic.GAMEMODE = 1;
			gameLogic.GAMECARD = 4;
			Application.LoadLevel(1);
			
		};

		Cashplay.Client.OnGameFinished += delegate(string matchId)
		{
			Debug.Log("[CashPlay.SimpleGame] Game finished");
		};

		Cashplay.Client.OnCanceled += delegate()
		{
			Debug.Log("[CashPlay.SimpleGame] Returned");
		};

		Cashplay.Client.OnError += delegate(Cashplay.ErrorCode error)
		{
			Debug.Log("[CashPlay.SimpleGame] Error: " + error);
		};

		Cashplay.Client.Init();

		// A purchase or a restore of the remove-ads product sets the flag that Start and
		// gameLogic read.
		SmartIAP.Instance().OnPurchased += delegate(string productId)
		{
			if (productId == "com.brainybingo.removeads")
			{
				PlayerPrefs.SetString("BrainyAdsRemoved", "true");
				PlayerPrefs.Save();
			}
		};

	}

	public void startMultiplayer()
	{
		Debug.Log("Starting find game");
		Cashplay.Client.FindGame();
	}


	public void endGameNow() {
		AudioController.Play("buttonPressSimple");
		hideAllScreens ();
		mainScreen.alpha = 1f;
		MAINmenuPANEL.alpha = 1f;
		AudioController.PlayMusic("gameMusic");
	}


	public void hideAllScreens()
	{
		cardSelect.alpha = 0f;
		gameModes.alpha = 0f;
		howToPlay.alpha = 0f;
		mainScreen.alpha = 0f;
		loadingScreen.alpha = 0f;
		highScores.alpha = 0f;



	}

	void Update()
	{
		if (!isset)
		{
			isset = true;
			AudioController.SetCategoryVolume("Music", 0.5f);
		}
	}
	public void TRANSITIONMAINMENUS()
	{
		MAINmenuPANEL.GetComponent<TweenAlpha> ().PlayForward ();
		AudioController.StopMusic (2f);
	}
	public void turnAudioOff()
	{
		audioState = false;
		setAudioState ();
	}
	public void turnAudoioOn()
	{
		audioState = true;
		setAudioState ();
	}
	/// <summary>
	/// Always applies the muted state and saves 0 first; only when audioState is true does it
	/// override with volume 1 and music at 0.5. The visible button is the opposite action, so
	/// audioOff shows while sound is on.
	/// </summary>
	void setAudioState()
	{
		
		audioOn.gameObject.SetActive (true);
		audioOff.gameObject.SetActive (false);
		AudioController.SetCategoryVolume("Music", 0.0f);
		AudioController.SetGlobalVolume(0.0f);
        PlayerPrefs.SetFloat("AUDIOCONTROLL", 0.0f);
        PlayerPrefs.Save();
			if (audioState) {
				AudioController.SetCategoryVolume("Music", 0.5f);
				audioOn.gameObject.SetActive (false);
				audioOff.gameObject.SetActive (true);
				AudioController.SetGlobalVolume(1.0f);
                PlayerPrefs.SetFloat("AUDIOCONTROLL", 1.0f);
                PlayerPrefs.Save();
		}

	}


	public void onRemoveAds()
	{
		SmartIAP.Instance().Purchase("com.brainybingo.removeads");

	}

	public void onRestore()
	{
		SmartIAP.Instance().RestoreCompletedTransactions();
	}

	public void onFacebook()
	{
	}



	public void showMoreGames()
	{
		AppLovin.ShowInterstitial();
	}


	public void showHowToplay()
	{
		AudioController.Play ("buttonPress");
		mainScreen.GetComponent<TweenAlpha> ().PlayForward ();
		howToPlay.GetComponent<TweenAlpha> ().PlayForward ();
	}

	public void hideHowToPlay()
	{
		AudioController.Play ("buttonPressSimple");
		mainScreen.GetComponent<TweenAlpha> ().PlayReverse ();
		howToPlay.GetComponent<TweenAlpha> ().PlayReverse ();
	}
	
	public void letsPlayGame()
	{
		AudioController.Play ("cardSelect");
		mainScreen.GetComponent<TweenAlpha> ().PlayForward ();
		gameModes.GetComponent<TweenAlpha> ().PlayForward ();
	}

	public void backFromLetsPlayToMenu()
	{
		AudioController.Play ("buttonPressSimple");
		mainScreen.GetComponent<TweenAlpha> ().PlayReverse ();
		gameModes.GetComponent<TweenAlpha> ().PlayReverse ();
	}
	/// <summary>
	/// Score keys are built from gameLogic.GAMEMODE, so the mode must be set here before any
	/// getScores or updateScores call.
	/// </summary>
	public void gameModeSelect(int value)
	{
		gameLogic.GAMEMODE = value;
		Debug.Log ("gameMode:" + value);
		cardSelectScreen ();
	}


	public void cardSelectScreen()
	{
		AudioController.Play ("buttonPress");
		gameModes.GetComponent<TweenAlpha> ().PlayReverse ();
		cardSelect.GetComponent<TweenAlpha> ().PlayForward ();
	}

	public void backToGameMoveScreenLetsplay()
	{
		AudioController.Play ("buttonPressSimple");
		gameModes.GetComponent<TweenAlpha> ().PlayForward ();
		cardSelect.GetComponent<TweenAlpha> ().PlayReverse ();
	}

	
	/// <summary>
	/// Reads scores for gameLogic.GAMECARD, which must already be set. The scene itself loads in
	/// loadGameNow.
	/// </summary>
	public void loadGame()
	{
		getScores (gameLogic.GAMECARD);
		AudioController.Play ("gameMode");
		loadingScreen.GetComponent<TweenAlpha> ().PlayForward ();
		cardSelect.GetComponent<TweenAlpha> ().PlayReverse ();
		loadingTExt.GetComponent<TweenAlpha> ().PlayForward ();
		
		
	}


	public void loadGameNow()
	{

		Application.LoadLevel (1);
	}


	public void showHighScores(int id)
	{
		AudioController.Play ("buttonPress");
		cardSelect.GetComponent<TweenAlpha>().PlayReverse();
		highScores.GetComponent<TweenAlpha>().PlayForward();
		getScores (id);

	}
	public void hideHighScores()
	{
		AudioController.Play ("buttonPress");
		cardSelect.GetComponent<TweenAlpha>().PlayForward();
		highScores.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// Keys take the form mode-card-slot-score and mode-card-slot-time; for mode 2, card 4, slot 0
	/// that is 2-4-0-score. A slot with no score key gets blank labels, and its time is not read.
	/// </summary>
	public void getScores(int card)
	{
		timeHolder = new float[10];
		//reset
		scoresHolder = new int[10];
		for (int i = 0; i < 10; i++)
		{
			if (PlayerPrefs.HasKey(gameLogic.GAMEMODE+"-" + card + "-" + i + "-score"))
			{
				timeHolder[i] = PlayerPrefs.GetFloat(gameLogic.GAMEMODE + "-" + card + "-" + i + "-time");
				scoresHolder[i] = PlayerPrefs.GetInt(gameLogic.GAMEMODE + "-" + card + "-" + i + "-score");
				Debug.Log("Scoring loaded "+gameLogic.GAMEMODE+" : "+card+" : "+ timeHolder[i] + " : " + scoresHolder[i] + " : " + PlayerPrefs.GetInt(gameLogic.GAMEMODE + "-" + card + "-score"));

				// For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as 2:05. A score
				// of 450 is padded to 00000450.
				int minutes = Mathf.FloorToInt(timeHolder[i] / 60F);
				int seconds = Mathf.FloorToInt(timeHolder[i] - minutes * 60);
				string timerString2 = string.Format("{0:0}:{1:00}", minutes, seconds);

				THETIME[i].text = timerString2;
				THESCORES[i].text = scoresHolder[i].ToString().PadLeft(8, '0');
			} else {

				THETIME[i].text = string.Empty;
				THESCORES[i].text = string.Empty;

			}


		}
	}


	/// <summary>
	/// In mode 1, only results with bingo set are recorded. The method loads the stored slots,
	/// appends the new result, sorts them and writes back the first ten.
	/// </summary>
	public static void updateScores(int card, float timeResult, int scoreResult, bool  bingo = false)
	{
		int i = 0;

		//Not Bingo no time on results
		if (gameLogic.GAMEMODE == 1 && bingo==false)
			return;

		// Each record holds the time in x and the score in y.
		List<Vector2> allRecords = new List<Vector2>();



		for (i = 0; i < 10; i++)
		{
			if (PlayerPrefs.HasKey(gameLogic.GAMEMODE + "-" + card + "-" + i + "-score"))
			{
				Debug.Log("Scoring loaded " +gameLogic.GAMEMODE+ " : " + card );
				timeHolder[i] =  PlayerPrefs.GetFloat(gameLogic.GAMEMODE + "-" + card + "-" + i + "-time");
				scoresHolder[i] = PlayerPrefs.GetInt(gameLogic.GAMEMODE + "-" + card + "-" + i + "-score");
				allRecords.Add(new Vector2(timeHolder[i], scoresHolder[i]));

			}



		}
		allRecords.Add(new Vector2(timeResult, scoreResult));

		// Mode 1 ranks by fastest time and other modes by highest score. Because OrderBy is stable
		// and the new result is appended last, an equal existing record stays ahead of it. For
		// example, ten stored records plus one new one make eleven, and the eleventh is dropped.
		if (gameLogic.GAMEMODE == 1)
			allRecords = allRecords.OrderBy(item => item.x).ToList();
		else 
			allRecords = allRecords.OrderByDescending(item => item.y).ToList();

		Debug.Log("first:"+allRecords[0]);
		i = 0;
		// Writes at most ten slots; slots past the record count are left as they were.
		for (i = 0; (i < 10 && i < allRecords.Count()); i++)
		{

			Debug.Log("Scoring saved "+gameLogic.GAMEMODE+" : "+card+" : " +  allRecords[i]);
			PlayerPrefs.SetInt(gameLogic.GAMEMODE + "-" + card + "-" +i+"-score", (int)allRecords[i].y);
			PlayerPrefs.Save();
			PlayerPrefs.SetFloat(gameLogic.GAMEMODE + "-" + card + "-" +i+"-time", allRecords[i].x);
			PlayerPrefs.Save();


		}




	}
}
