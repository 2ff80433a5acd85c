/*
 * Fills the team picker with the teams of one continent at a time: continent 0 on wake, then the
 * chosen continent on each tab click. Each slot under countryButtonsParent is either filled with a
 * team or, when the continent has fewer teams than slots, blanked and made unclickable. When no
 * own team is stored the back button is destroyed, so the player cannot leave without picking.
 */
using UnityEngine;

public class OwnTeamSelectionMenuListener : MonoBehaviour
{
	public GameObject countryButtonsParent,backButton;

	// Use this for initialization
	void Awake ()
	{
		updateCountryFlagsForContinentNumber(0);

		if(LevelSelectionManager.instance.selectedOwnCountry == string.Empty)
		{
			Destroy(backButton);
		}
	}


	public void backButtonClicked()
	{
		// Removes the picker by destroying this object's parent rather than the root.
		Destroy(transform.parent.gameObject);
	}
	
	public void zeroButtonClicked()
	{
		updateCountryFlagsForContinentNumber(0);
	}
	
	public void oneButtonClicked()
	{
		updateCountryFlagsForContinentNumber(1);
	}
	
	public void twoButtonClicked()
	{
		updateCountryFlagsForContinentNumber(2);
	}
	
	public void threeButtonClicked()
	{
		updateCountryFlagsForContinentNumber(3);
	}
	
	public void fourButtonClicked()
	{
		updateCountryFlagsForContinentNumber(4);
	}
	
	public void fiveButtonClicked()
	{
		updateCountryFlagsForContinentNumber(5);
	}

	/// <summary>
	/// Each slot must hold a button at child 0 (sprite, button and collider) and a panel at child 1
	/// whose first child carries the label. Slot i shows teams[i], so with 8 teams and 10 slots,
	/// slots 0–7 are filled and slots 8–9 are cleared. Child 0 is renamed to the team because the
	/// button listener takes the team name from its GameObject name.
	/// </summary>
	private void updateCountryFlagsForContinentNumber(int continentNumber)
	{
		string[] teams = LevelSelectionManager.instance.teamsForContinent(continentNumber);

		for(int i=0;i<countryButtonsParent.transform.childCount;i++) {
			if(i <teams.Length) {
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = teams[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().normalSprite = teams[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().hoverSprite = teams[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().pressedSprite = teams[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = teams[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).name = teams[i];	

				countryButtonsParent.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "contentBG";	
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;			
			}
			else {
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = string.Empty;	
				// Disabling the collider keeps an empty slot from taking clicks.
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;	
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().normalSprite = string.Empty;
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().hoverSprite = string.Empty;
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().pressedSprite = string.Empty;
				countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = string.Empty;
				countryButtonsParent.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = string.Empty;	
			}
		}
	}
}
