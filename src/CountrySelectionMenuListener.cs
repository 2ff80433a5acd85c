/*
 * Builds the country menu for the selected map. Awake starts the music, sets the ad state and,
 * when the next opponent would be the player's own team on the highest unlocked map, skips that
 * team: it unlocks the next country, or, at the map's last country, unlocks the next map and
 * returns to map selection. activateCountryFlagsTill then fills the flag slots from the map's team
 * list. InappPurchaseSuccessfull, called from the flag button listener, unlocks everything and
 * redraws the flags.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour 
{
	public GameObject countryButtonsParent;

	void Awake () 
	{
		// Play and set the background music
		BackgroundMusicController.instance.play();

		AdConstants.currentState = AdConstants.States.OnLevelsMenu;
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		
		string[] countries = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);

		string ownCountry = LevelSelectionManager.instance.selectedOwnCountry;
		int maxUnlockedMap = LevelSelectionManager.instance.highestUnlockedMap();
		
		int currentSelectedMap = LevelSelectionManager.instance.selectedMapNumber;
		int currentUnlockCountry = LevelSelectionManager.instance.highestUnlockedCountryForMap(currentSelectedMap);
		int lastCountryIndex =  LevelSelectionManager.instance.teamsForContinent(currentSelectedMap).Length-1;
		Debug.Log("Unlock "+currentUnlockCountry+" "+currentSelectedMap);

		// The stored unlock index is used directly as an array index, so it must stay below the
		// team count; for example, map 1 with stored 4 gives "BRA".
		string oponentCountry = countries[currentUnlockCountry];
		// A team can't play itself, so its slot is passed over only when it is the current
		// opponent on the newest map.
		if(ownCountry == oponentCountry && currentSelectedMap == maxUnlockedMap)
		{
			if(currentUnlockCountry >= lastCountryIndex)
			{
				// For example, map 4 of 5 unlocks map 5; on the last map nothing changes.
				if(currentSelectedMap < LevelSelectionManager.instance.totalNumberOfMaps)
				{
					LevelSelectionManager.instance.setHighestUnlockedMap(maxUnlockedMap+1);
					// Destroy takes effect at the end of the frame, so Awake still goes on to fill
					// the flags of this closing menu.
					backButtonClicked();
				}
				else
				{
				}
			}
			else
			{
				// For example, highest 2 with the own team at index 2 makes index 3 playable.
				int newCountryToUnlock = currentUnlockCountry+1;
				Debug.Log("Unlock "+newCountryToUnlock+" "+currentSelectedMap);
				LevelSelectionManager.instance.setHighestUnlockedCountryForMap(currentSelectedMap, newCountryToUnlock);
				Debug.Log("GET "+LevelSelectionManager.instance.highestUnlockedCountryForMap(currentSelectedMap));
			}
		}
		else{
		}
		activateCountryFlagsTill(countries.Length);
	}

	public void backButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MapSelectionMenu"));
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// Each slot's child 0 is the button, renamed to its team code for the button listener, and
	/// child 1 holds the lock overlay (0) and the info panel (1) with a label and a star sprite.
	/// Slots from maxUnlockCountry on are destroyed; for example, map 3 has one team, so every slot
	/// after the first is removed.
	/// </summary>
	public void activateCountryFlagsTill(int maxUnlockCountry)
	{
		string[] countries = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);

		for (int i = 0; i < countryButtonsParent.transform.childCount; i++) {
			if(i < maxUnlockCountry)
			{
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().normalSprite = countries[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().hoverSprite = countries[i];
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<UIButton>().pressedSprite = countries[i];	
				countryButtonsParent.transform.GetChild(i).transform.GetChild(0).name = countries[i];	
				// A slot opens if its index is within the unlocked count of the highest unlocked
				// map, or if the selected map is below that map, in which case all of its slots
				// open.
				if(i <= LevelSelectionManager.instance.highestUnlockedCountryForMap(LevelSelectionManager.instance.highestUnlockedMap()) || 
				   LevelSelectionManager.instance.selectedMapNumber < LevelSelectionManager.instance.highestUnlockedMap())
				{
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = countries[i];
					// The sprite name comes from the saved stars; for example, 2 stars gives
					// "2_star".
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(1).GetChild(1).gameObject.GetComponent<UISprite>().spriteName = ""+LevelSelectionManager.instance.getStarsForCountry(countries[i])+"_star";
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
				}
				else
				{
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
					countryButtonsParent.transform.GetChild(i).transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
					countryButtonsParent.transform.GetChild(i).transform.GetChild(0).name = "LOCKED";
				}
			}
			else
			{
				Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
			}
		}
	}

	public void InappPurchaseSuccessfull (string itemKey)
	{
		// Only the unlock-all product key is acted on; other keys are ignored.
		if(itemKey.Equals("com.welvitro.real.football.worldcup.unlockalllevels"))
		{
			Debug.Log("InAppSuccessfull KEY "+itemKey);
			LevelSelectionManager.instance.unlockAllItems();
			string[] countries = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);
			// Redraws the slots so that the newly stored unlocks show at once.
			activateCountryFlagsTill(countries.Length);
		}
	}
}
