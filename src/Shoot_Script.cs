using UnityEngine;

public class Shoot_Script : MonoBehaviour
{
	public GameObject sphere;
	public AudioClip kickSounds;

	void Update () {
		
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.touches[i];
			
			// A finger sliding on the button is not Stationary, so it clears the press flag.
			if (touch.phase == TouchPhase.Stationary && GetComponent<GUITexture>().HitTest(touch.position))
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButton = true;
			}
			
			else
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButton = false;
			}
			
			// True only in the frame the finger lifts over the button.
			if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position))
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = true;
			}
			
			else
			{
				sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = false;
			}
		}

	}

}
