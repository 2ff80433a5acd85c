/*
 * Stadium picker: each button stores a stadium number through ControllerScript and returns to the
 * main menu. Button one stores 2 and button two stores 1.
 */
using UnityEngine;

public class StadiumSelectionMenu : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void stadiumOneButtonClicked()
	{
		ControllerScript.setCurrentSelectedStadium(2);
		Object.Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}

	public void stadiumTwoButtonClicked()
	{
		ControllerScript.setCurrentSelectedStadium(1);
		Object.Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
}
