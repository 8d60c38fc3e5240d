/*
 * Steps the match time, difficulty and sound through fixed option lists, saves each index to
 * PlayerPrefs and shows its label. Start loads the saved indices. Each button handler plays a
 * click, moves its index one step within the list bounds, saves it and refreshes the text. The
 * indices are static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsCanvas : MonoBehaviour {

	private static int no_mode;
	private static int no_speaker;
	public Text text_time;
	public Text text_mode;
	public Text text_speaker;

	private string[] mode_string = new string[]{ "Easy","Medium","Difficult" };
	private string[] time_string = new string[]{ "5","10","15","30","50" };
	private string[] sound_string = new string[]{ "On","Off" };

	public AudioClip buttonSound;
	// Use this for initialization
	static int no_times =0;
	void Start () {
		no_times = PlayerPrefs.GetInt("times");
		text_time.text = time_string [no_times];

		no_mode = PlayerPrefs.GetInt ("mode");
		text_mode.text = mode_string [no_mode];

        no_speaker = PlayerPrefs.GetInt("sound");
        // The label index is inverted, so a saved 1 shows "On" and a saved 0 shows "Off".
        text_speaker.text = sound_string[1 - no_speaker];    
	}
	
	public void setNexttime(){
		PlaySound();
		// Stepping stops at the last entry, so at index 4 ("50") a further press keeps 4.
		if (no_times < time_string.Length - 1) {
			no_times ++;
				}
		PlayerPrefs.SetInt ("times", no_times);
		text_time.text = time_string [no_times];
	}
		
	public void SetPerviousTime(){
		PlaySound();
		if (no_times > 0) {
			no_times --;
		}
		PlayerPrefs.SetInt ("times", no_times);
		text_time.text = time_string [no_times];
	}

	public void SetNextMode(){
		PlaySound();
		if (no_mode < mode_string.Length - 1) {
			no_mode ++;
		}
		PlayerPrefs.SetInt ("mode", no_mode);
		text_mode.text = mode_string [no_mode];
	}

	public void SetPerviousMode(){
		PlaySound ();
		if (no_mode > 0) {
			no_mode --;
		}
		PlayerPrefs.SetInt ("mode", no_mode);
		text_mode.text = mode_string [no_mode];
	}

	public void SetNextSound(){
        PlaySound();
        if (no_speaker < sound_string.Length - 1)
        {
			no_speaker ++;
		}
		// The saved value and the volume are set to muted whatever the index was.
		PlayerPrefs.SetInt ("sound",0);
        Debug.Log("Mute");       
		text_speaker.text = sound_string [no_speaker];
		AudioListener.volume = 0;
	}

	public void SetPervioussounds(){
		PlaySound ();
        if (no_speaker > 0)
        {
			no_speaker --;
		}
		PlayerPrefs.SetInt ("sound",1);
		AudioListener.volume = 1;
		text_speaker.text = sound_string [no_speaker];
	}
  
	public void Button_back()
	{
		PlaySound ();
		// The ad sequence is requested right after the main menu load is called.
		Application.LoadLevel("mainmenu");
        AdsManager.instance.showAdsSequences();
    }

	public void PlaySound(){
		this.gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonSound);
	}
}
