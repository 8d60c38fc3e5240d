/*
 * Runs the quick-match team picker. Start reads the player and opponent indices from PlayerPrefs,
 * then shows the matching name from AllCountries and texture from PlayerTexchure. The Next and
 * Back buttons call the helpers in the MyCounvtries region, which step one index, hop over the
 * other side's index so the two never become equal, and save the result. The button handlers then
 * refresh the renderer and label. startMatch sets the match flags and loads the match scene after
 * 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyQuickPlay : MonoBehaviour {

    public Text PlayerCountry;
    public Text OpponentCountry;
    /// <summary>
    /// Static, so the selection outlives the component and persists across scene loads for the
    /// session.
    /// </summary>
    static int flag_player_no = 0;
	void Start () {

        flag_player_no = PlayerPrefs.GetInt("flag_player_no");
        flag_oplayer_no = PlayerPrefs.GetInt("flag_oplayer_no");
        // The same index is used for AllCountries and PlayerTexchure, so the two arrays must have
        // matching length and order.
        OpponentCountry.text = AllCountries[flag_oplayer_no];
        PlayerCountry.text = AllCountries[flag_player_no];
        if (is_tounament)
        {
            playerrenderer.material.mainTexture = PlayerTexchure[flag_player_no];
            flag_oplayer_no = 20;
        }
        else
        {
            opponentRenderer.material.mainTexture = PlayerTexchure[flag_oplayer_no];
            playerrenderer.material.mainTexture = PlayerTexchure[flag_player_no];
        }
        AdsManager.instance.HideCustomBanner();
    }





   
	public GameObject Loading;

	public Renderer playerrenderer;
	public Renderer opponentRenderer;
	public Texture[] PlayerTexchure;

    public string[] AllCountries;
    static int  flag_oplayer_no ;
    public AudioClip buttonSound;
    bool is_tounament;
	
	public void PlaySound(){
		this.gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonSound);
	}
		
	public void startMatch(){
		PlaySound ();
		Loading.SetActive (true);
		
		PlayerPrefs.SetString("isHalfTime","False");

        PlayerPrefs.SetInt("is_match_start", 1);
        PlayerPrefs.SetInt("is_Quickmatch",1);
		// The 3-second delay shows the Loading object first. Invoke finds matchLoadScene by name.
		Invoke ("matchLoadScene", 3f);

	}

	public void matchLoadScene(){
		
		Application.LoadLevel("Football_Match 2");
	}





	public void Back_Button(){
        PlaySound();
		Application.LoadLevel("mainmenu");
        AdsManager.instance.showAdsSequences();
    }

	public void BackOpponent(){
        PlaySound ();
        if (flag_oplayer_no > 0)
        {
            My_Oponent_Back();
            opponentRenderer.material.mainTexture = PlayerTexchure[flag_oplayer_no];
            OpponentCountry.text = AllCountries[flag_oplayer_no];
        }
	}

	public void NextOpponent(){
        PlaySound ();
        // This guard keeps the opponent below the last index before My_Oponent_Next runs, so its
        // +2 hop stays in range.
        if (flag_oplayer_no < PlayerTexchure.Length - 1)
        {
           My_Oponent_Next();
            opponentRenderer.material.mainTexture = PlayerTexchure[flag_oplayer_no];
            OpponentCountry.text = AllCountries[flag_oplayer_no];
        }

	}

	public void BackPlayer(){

        PlaySound ();
     
        if (flag_player_no > 0)
        {
            Myback_player();
            playerrenderer.material.mainTexture = PlayerTexchure[flag_player_no];
            PlayerCountry.text = AllCountries[flag_player_no];
        }
	}

	public void NextPlayer(){
		PlaySound ();

        Debug.Log(flag_player_no + " " + PlayerTexchure.Length);
        if (flag_player_no < PlayerTexchure.Length -1)
        {
          MyNextplayer();

            playerrenderer.material.mainTexture = PlayerTexchure[flag_player_no];
            PlayerCountry.text = AllCountries[flag_player_no];
        }

		
	}
	#region MyCounvtries
	/// <summary>
	/// Example with 5 textures and the player on 2: opponent 1 skips to 3. If the player is on 4
	/// and the opponent is on 3, the opponent does not move, because the next index is both taken
	/// and the last one.
	/// </summary>
	void My_Oponent_Next()
	{

        if (flag_oplayer_no + 1 != flag_player_no)
		{
			flag_oplayer_no++;
		}
        else if (flag_oplayer_no + 1 != (PlayerTexchure.Length-1))
		{
			flag_oplayer_no = flag_oplayer_no + 2;
		}


        PlayerPrefs.SetInt("flag_oplayer_no", flag_oplayer_no);
	}

	
	/// <summary>
	/// Mirrors the forward hop. With the player on 2, opponent 3 goes to 1. With the player on 0
	/// and the opponent on 1, the opponent stays, since 0 is taken and there is nothing below it.
	/// </summary>
	void My_Oponent_Back()
	{
        if (flag_oplayer_no > 0)
		{
            if (flag_oplayer_no - 1 != flag_player_no)
            {
                flag_oplayer_no--;
            }
            else if ((flag_oplayer_no - 1) != 0)
            {
                flag_oplayer_no = flag_oplayer_no - 2;
            }
        }

        PlayerPrefs.SetInt("flag_oplayer_no", flag_oplayer_no);
	}

	void Myback_player()
	{

        if (flag_player_no > 0)
		{
            if (flag_player_no - 1 != flag_oplayer_no)
            {
                flag_player_no--;
            }
            else if ((flag_player_no - 1) != 0)
            {
                flag_player_no = flag_player_no - 2;
            }
        }
        // The index is saved even when it did not change, so PlayerPrefs always holds the current
        // choice.
        PlayerPrefs.SetInt("flag_player_no", flag_player_no);
	}

	/// <summary>
	/// Same skip rule as My_Oponent_Next with the roles swapped. The player hops two places only
	/// when the next index is the opponent's and is not the last one.
	/// </summary>
	void MyNextplayer()
	{
        if (flag_player_no + 1 != flag_oplayer_no)
		{
			flag_player_no++;
		}
        else if (flag_player_no + 1 != (PlayerTexchure.Length - 1))
        {
			flag_player_no = flag_player_no + 2;
		}
        PlayerPrefs.SetInt("flag_player_no", flag_player_no);
	}
	#endregion
}
