/*
 * Runs the main menu. On first launch, Start writes default PlayerPrefs for the two team indices
 * and for sound, then shows the banners. The mode buttons store whether the match is quick or a
 * tournament, show the loading window and load the next scene after a 3-second Invoke. The help
 * panel and the custom banner are toggled against each other.
 */
using UnityEngine;

public class MyMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("is_match_start", 1);

        // Defaults are written only when the key is absent: the player gets index 0 and the
        // opponent index 2, so the two start on different teams, and sound is on.
        if (!PlayerPrefs.HasKey("flag_player_no"))
        {
            PlayerPrefs.SetInt("flag_player_no", 0);
            PlayerPrefs.SetInt("flag_oplayer_no", 2);
            PlayerPrefs.SetInt("sound", 1);

        }
        AdsManager.instance.ShowupperBanner();
        AdsManager.instance.ShowCustomBanner();
	}
	public GameObject Loaing_window;
	public GameObject helpImage;
    public AudioClip btn_sound;
    public void PlaySounds()
    {
        // Sound plays only when the setting is exactly 1, and a missing key reads as 0.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(btn_sound);
        }
        
    }
	public void QuickMatch(){
        PlayerPrefs.SetInt("is_Quickmatch", 1);
		Loaing_window.active = true;
		// The 3-second delay keeps the loading window on screen. Invoke finds playQuickMatch by
		// name, so renaming that method breaks the call without a compile error.
		Invoke ("playQuickMatch",3f);
	}
    public void playQuickMatch()
    {
		Application.LoadLevel("Quickplay");
	}
	public void Start_Tournment(){
        PlayerPrefs.SetInt("is_Quickmatch", 0);
        PlayerPrefs.SetInt("is_match_start", 1);
		Loaing_window.active = true;
		Invoke ("PlayTournment",3f);

	}
	public void PlayTournment(){
        // A missing key reads as 0, so before any tournament team is set this loads tounament_1.
        if (PlayerPrefs.GetInt("is_tounament_team_set")==0)
        {
			Application.LoadLevel("tounament_1");
        }
        else
        {
			Application.LoadLevel("tounament_2");
        }
	
	}
	public void Back_Button(){
		Application.LoadLevel("mainmenu");
	}
	public void Settings(){
        Application.LoadLevel("setting");
	}

	public void Rate_us(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.soccer.cup.free");
	}

	public void MoreGame(){
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example");
	}

	public void HowTo(){
        helpImage.SetActive(true);
        AdsManager.instance.HideCustomBanner();

    }

	/// <summary>
	/// Undoes HowTo by closing the help image and bringing back the custom banner.
	/// </summary>
	public void back(){
		helpImage.SetActive(false);
        AdsManager.instance.showAdsSequences();
        AdsManager.instance.ShowCustomBanner();

    }

}
