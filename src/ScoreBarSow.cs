/*
 * Shows both teams' flags and three-letter country codes on the score bar, picking each side's
 * saved flag index from PlayerPrefs once in Start. Flags and Countries share that index, so both
 * must cover every saved number.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ScoreBarSow : MonoBehaviour
{
	public Sprite[] Flags;
	private int playernumber;
	private int opponentnumber;
	public GameObject playerFlag;
	public GameObject opponentFlag;
	public Text playerGoal;
	public Text opponentGoal;
	public Text playercountry;
	public Text opponentCountry;
	public Text timeText;
	/// <summary>
	/// A missing PlayerPrefs key reads as 0, which selects "ARG" and the first flag.
	/// </summary>
	private string[] Countries = new string[]{"ARG","BRA","ENG","FRA","GER","ITA","POR","SPA","SWI","USA"};
	void Start ()
	{
			// When isHalfTime is missing or "False", "flag_oplayer_no" fills the player side and
			// "flag_player_no" the opponent.
			if (PlayerPrefs.GetString ("isHalfTime", "False") == "False") {
					playernumber = PlayerPrefs.GetInt ("flag_oplayer_no");
					opponentnumber = PlayerPrefs.GetInt ("flag_player_no");
			} else {
					playernumber = PlayerPrefs.GetInt ("flag_player_no");
					opponentnumber = PlayerPrefs.GetInt ("flag_oplayer_no");
			}
			
			opponentFlag.GetComponent < Image > ().sprite = Flags [opponentnumber];
			playerFlag.GetComponent < Image > ().sprite = Flags [playernumber];
			playercountry.text = Countries [playernumber];
			opponentCountry.text = Countries [opponentnumber];
	}

	void Update () {
    
	}
}
