/*
 * Lets the player pick a card: selectCard shows only the chosen highlight, stores the card number
 * in gameLogic.GAMECARD and reveals the play button.
 */
using UnityEngine;
using System.Collections.Generic;

public class highlightCard : MonoBehaviour {
	public GameObject letsPlayAction;
	public List<GameObject> cardHighlights;
	// Use this for initialization
	void Start () {
		foreach(GameObject a in cardHighlights) {
			a.SetActive(false);
		}
		letsPlayAction.SetActive(false);
	}

	public void selectCard(GameObject highlight,int idCard) {
		foreach(GameObject a in cardHighlights) {
			a.SetActive(false);
		}
		highlight.SetActive(true);
		gameLogic.GAMECARD = idCard;
		Debug.Log("Card is: " + idCard);
		Debug.Log(idCard);
		letsPlayAction.SetActive(true);
		AudioController.Play("tabSound");
	}
}
