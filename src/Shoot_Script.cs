using UnityEngine;

public class Shoot_Script : MonoBehaviour
{
	public GameObject sphere;
	public AudioClip kickSounds;

	void Update () {
		
		// Both flags start each frame cleared; a touch on the button sets them, and another finger leaves them be.
		sphere.GetComponent<Sphere>().pressiPhoneShootButton = false;
		sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = false;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.touches[i];
			
			// A finger sliding on the button is not Stationary, so it does not set the press flag.
			if (touch.phase == TouchPhase.Stationary && GetComponent<GUITexture>().HitTest(touch.position))
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButton = true;
			}
			
			// True only in the frame the finger lifts over the button.
			if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position))
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = true;
			}
		}

	}

}
