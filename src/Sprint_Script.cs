using UnityEngine;

public class Sprint_Script : MonoBehaviour
{
	public Sprint_Script()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Only a Stationary touch counts, so a finger that slides on the button releases sprint.
		// Only the first touch clears the flag, so other fingers on the screen do not release it.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch iPhoneTouch = Input.touches[i];
			if (iPhoneTouch.phase == TouchPhase.Stationary && base.GetComponent<GUITexture>().HitTest(iPhoneTouch.position))
			{
				ControllerScript.sprintEnabled = true;
				Debug.Log("Sprint Pressed");
			}
			else if (i == 0)
			{
				ControllerScript.sprintEnabled = false;
				Debug.Log("Sprint Released");
			}
		}
	}
}
