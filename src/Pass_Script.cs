using UnityEngine;

public class Pass_Script : MonoBehaviour
{
	public GameObject sphere;

	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.touches [i];
				// Only the first touch clears the flag, so a lift on the button counts whatever
				// other fingers do this frame.
				if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)) {
					sphere.GetComponent<Sphere>().pressiPhonePassButton=true;
				}else if (i == 0){
					sphere.GetComponent<Sphere>().pressiPhonePassButton=false;
				}
				
				
			}
		}
	}
}
