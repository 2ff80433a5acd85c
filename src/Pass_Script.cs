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
				// Every touch overwrites the flag, so the last touch processed this frame decides
				// whether the pass counts.
				if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)) {
					sphere.GetComponent<Sphere>().pressiPhonePassButton=true;
				}else{
					sphere.GetComponent<Sphere>().pressiPhonePassButton=false;
				}
				
				
			}
		}
	}
}
