using UnityEngine;

// The ball. Its play is not in these sources: only the shoot button's two flags, which Shoot_Script sets.
public class Sphere : MonoBehaviour {
	public bool pressiPhoneShootButton;
	public bool pressiPhoneShootButtonEnded;
}
