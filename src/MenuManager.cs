using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public enum MenuState { MAIN_MENU,MAP_MENU,COUNTRY_MENU }
	/// <summary>
	/// Static, so it outlives the menu scene. Start opens the matching menu once, or the main menu
	/// for any other value; then it is MAIN_MENU again.
	/// </summary>
	public static MenuState state = MenuState.MAIN_MENU;
	
	void Start ()
	{		
		// Back at the main menu the tournament is over; only the Tournament button sets it again.
		// Time runs again, whichever menu froze it.
		ControllerScript.isTorunament = false;
		Time.timeScale = 1;
		if(state == MenuState.MAP_MENU)
		{
			Instantiate(Resources.Load("Menus/MapSelectionMenu"));
			GameObject go = GameObject.FindGameObjectWithTag("UI");
		    if(go != null)
		    {
		    }
		}
		else if(state == MenuState.COUNTRY_MENU)
		{
			Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
			GameObject go = GameObject.FindGameObjectWithTag("UI");
		    if(go != null)
		    {
		    }
		}
		else
		{
			Instantiate(Resources.Load("Menus/MainMenu"));
		}
		state = MenuState.MAIN_MENU;
	}
}
