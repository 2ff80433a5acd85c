/*
 * Holds level-selection choices in one instance that survives scene loads and stores progress in
 * PlayerPrefs. Team lists for continents 0 to 5 are built anew on each call; unlock values are
 * keyed by map number and stars by team code. resetLevelData and unlockAllItems walk all six
 * lists.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
	private static LevelSelectionManager mInstance = null;
	/// <summary>
	/// This stays null until the first Awake; callers in other scripts use it without a check.
	/// </summary>
	public static LevelSelectionManager instance
	{
		get
		{
			return mInstance;
		}
	}

	[HideInInspector]
	public int selectedMapNumber = 0;

	[HideInInspector]
	public int selectedCountryNumber = 0;
	[HideInInspector]
	public string selectedOponentCountry = string.Empty;
	[HideInInspector]
	public string selectedOwnCountry = string.Empty;
	[HideInInspector]
	public int  totalNumberOfMaps = 5;
	
	public void Awake ()
	{
		// The first instance is kept across scene loads, and any later copy destroys itself.
		if (mInstance == null)	
		{
			
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
			
		}
	}

	void Start ()
	{
		selectedOwnCountry = selectedOwnTeam();
	}

	public string[] teamsForContinent (int continent)
	{
		switch (continent) {		
		case 0:
			return new string[] {"USA", "MEX"};
		
		case 1:
			return new string[] {"HON","CRC","COL","ECU","BRA","CHI","URU","ARG"};

		case 2:
			return new string[] {"ALG","GHA","NGA","CIV","CMR"};
		
		case 3:
			return new string[] {"AUS"};
		
		case 4:
			return new string[] {"IRN","JPN","KOR"};
		
		case 5:
			return new string[] {"RUS","ENG", "NED","GER","BEL","FRA","SUI","CRO","BIH","ESP","POR","ITA","GRE"};
			
		default:
			// Any number outside 0 to 5 gives two empty strings, so the length is still 2.
			return new string[] {string.Empty, string.Empty};
		}
	}
	
	public string selectedOwnTeam ()
	{ 
		return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty); 
	}

	public void setSelectedOwnTeam (string teamName)
	{
		PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
		PlayerPrefs.Save();
	}

	public int highestUnlockedMap ()
	{
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
	}

	public void setHighestUnlockedMap (int mapNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
		PlayerPrefs.Save();
	}

	public int highestUnlockedCountryForMap (int mapNumber)
	{
		// For example, map 2 reads "HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_2"; the default 0 keeps the
		// first country of every map open.
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber,0);
	}

	public void setHighestUnlockedCountryForMap (int mapNumber, int countryNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber, countryNumber);
		PlayerPrefs.Save();
	}

	public int getStarsForCountry (string countryName)
	{
		return PlayerPrefs.GetInt("STARS_"+countryName,0);
	}

	public void setStarsForCountry (string countryName, int stars)
	{
		// Stars only ever rise: with 2 stored, a new value of 1 is dropped. Unlike the setters
		// above, this one does not call PlayerPrefs.Save.
		if(stars > getStarsForCountry(countryName))
		{
			PlayerPrefs.SetInt("STARS_"+countryName,stars);
		}
	}

	/// <summary>
	/// Resets the level data.
	/// </summary>
	public void resetLevelData ()
	{
		instance.selectedOwnCountry = string.Empty;
		instance.selectedOponentCountry = string.Empty;

		PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
		PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
		// The six continent indexes are 0 to 5, matching teamsForContinent.
		for (int i = 0; i < 6; i++) {
			PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+i);
			string[] allCountries = teamsForContinent(i);
			for (int j = 0; j < allCountries.Length; j++) {
				PlayerPrefs.DeleteKey("STARS_"+allCountries[j]);
			}
		}
	}

	public void unlockAllItems()
	{
		setHighestUnlockedMap(5);
		for (int i = 0; i < 6; i++) {
			string[] allCountries = teamsForContinent(i);
			// This stores the last index of each list; for example, continent 5 with 13 teams
			// stores 12.
			setHighestUnlockedCountryForMap(i,allCountries.Length-1);
			for (int j = 0; j < allCountries.Length; j++) {
				setStarsForCountry(allCountries[j],3);
			}
		}
	}
}
