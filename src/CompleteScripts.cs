/*
 * Runs the end-of-match screen. On scene start it shows both teams' flags and the score read from
 * PlayerPrefs. winner() sets the result message and a static win flag. manage_window() then uses
 * that flag to choose which buttons to show and to advance or reset the tournament progress stored
 * in PlayerPrefs, so winner() must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CompleteScripts : MonoBehaviour
{

    public Sprite[] Flags;
    public static CompleteScripts instance;
    /// <summary>
    /// Static, so it keeps its value across scene reloads; it stays true until winner() sets it.
    /// </summary>
    private static bool is_player_winer = true;
    /// <summary>
    /// Indexed by the same stored opponent flag number as Flags, so both arrays must keep the same
    /// team order.
    /// </summary>
    private string[] Countries = new string[10] { "ARG", "BRA", "ENG", "FRA", "GER", "ITA", "POR", "SPA", "SWI", "USA" };

    public GameObject playerFlag, opponentFlag;
    public GameObject gameover_window;
    public GameObject replay_btn;
    public GameObject next_btn;
    public Text text_statment;
    public Text score;

    void Start()
    {
        instance = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset choice shows the first flag.
        playerFlag.GetComponent<Image>().sprite = Flags[PlayerPrefs.GetInt("flag_player_no")];
        opponentFlag.GetComponent<Image>().sprite = Flags[PlayerPrefs.GetInt("flag_oplayer_no")];
        score.text = PlayerPrefs.GetInt("score_player") + "    -     " + PlayerPrefs.GetInt("score_opponent");

    }
    public void winner()
    {
        if (PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
        {
            text_statment.text = "Congratulation you are the Winer.";
            is_player_winer = true;

        }
        else if (PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
        {
            Debug.Log(Countries[PlayerPrefs.GetInt("flag_oplayer_no")] + "  Is Winer");
            text_statment.text = Countries[PlayerPrefs.GetInt("flag_oplayer_no")] + "  Is Winer";
            is_player_winer = false;

        }
        else
        {
            text_statment.text = "Match Draw !";
            // A draw is treated the same as a loss when tournament progress is decided.
            is_player_winer = false;
        }


        score.text = PlayerPrefs.GetInt("score_player") + "    -     " + PlayerPrefs.GetInt("score_opponent");
    }

    public void manage_window()
    {
        // A quick match offers only Replay and leaves the tournament keys unchanged.
        if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
        {
            gameover_window.active = true;
            replay_btn.active = true;
            next_btn.active = false;
            return;
        }
        if (is_player_winer)
        {

            // After a win, stored status 0, 1 or 2 moves up by one and shows Next, so 2 becomes 3;
            // at 3 or more both tournament keys reset to 0.
            if (PlayerPrefs.GetInt("tounament_status") <= 2)
            {
                gameover_window.active = true;
                replay_btn.active = false;
                next_btn.active = true;
                PlayerPrefs.SetInt("tounament_status", (PlayerPrefs.GetInt("tounament_status") + 1));
            }
            else
            {
                gameover_window.active = true;
                replay_btn.active = true;
                next_btn.active = false;
                PlayerPrefs.SetInt("tounament_status", 0);
                PlayerPrefs.SetInt("is_tounament_team_set", 0);
            }

        }
        else
        {

            // After a loss or draw, only a status of 0 or below still moves up with Next shown;
            // any higher status resets the tournament.
            if (PlayerPrefs.GetInt("tounament_status") <= 0)
            {
                gameover_window.active = true;
                replay_btn.active = false;
                next_btn.active = true;
                PlayerPrefs.SetInt("tounament_status", (PlayerPrefs.GetInt("tounament_status") + 1));
            }
            else
            {

                gameover_window.active = true;
                replay_btn.active = true;
                next_btn.active = false;
                PlayerPrefs.SetInt("tounament_status", 0);
                PlayerPrefs.SetInt("is_tounament_team_set", 0);
            }
        }
    }
}
