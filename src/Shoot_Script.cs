using UnityEngine;

/// <summary>
/// Shoot button; sets the ball's shoot flags from touches on this GUITexture.
/// </summary>
public class Shoot_Script : MonoBehaviour
{
	public GameObject sphere;

	public Shoot_Script()
	{
	}

	private void Update()
	{
		// Only the first touch clears the flags, so a touch on the button counts whatever other
		// fingers do. With no touches the flags keep their previous values.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch iPhoneTouch = Input.touches[i];
			if (iPhoneTouch.phase == TouchPhase.Stationary && base.GetComponent<GUITexture>().HitTest(iPhoneTouch.position))
			{
				this.sphere.GetComponent<Sphere>().pressiPhoneShootButton = true;
			}
			else if (i == 0)
			{
				this.sphere.GetComponent<Sphere>().pressiPhoneShootButton = false;
			}
			if (iPhoneTouch.phase == TouchPhase.Ended && base.GetComponent<GUITexture>().HitTest(iPhoneTouch.position))
			{
				this.sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = true;
			}
			else if (i == 0)
			{
				this.sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = false;
			}
		}
	}
}
