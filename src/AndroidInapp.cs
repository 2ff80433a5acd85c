/*
 * Initializes GameBillingManager on Awake and keeps this object across scenes.
 */
using UnityEngine;

public class AndroidInapp : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad(this);

		GameBillingManager.init();
	}
}
