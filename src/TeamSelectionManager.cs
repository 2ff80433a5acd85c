/*
 * Builds one list of the teams of continents 0 to 5 on Awake and moves team1 or team2 one place
 * along it, wrapping at either end.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps the two teams of a tournament match through all 32 teams, wrapping round.
/// </summary>
public class TeamSelectionManager : MonoBehaviour
{
	private static TeamSelectionManager mInstance = null;
	public static TeamSelectionManager instance
	{
		get
		{
			return mInstance;
		}
	}

	private string[] allTeams;

	void Awake ()
	{
		mInstance = this;
		List<string> teams = new List<string>();
		for (int i = 0; i < 6; i++) {
			teams.AddRange(LevelSelectionManager.instance.teamsForContinent(i));
		}
		allTeams = teams.ToArray();

		// Teams not chosen yet start as the first two.
		if(ControllerScript.team1 == string.Empty)
		{
			ControllerScript.team1 = allTeams[0];
		}
		if(ControllerScript.team2 == string.Empty)
		{
			ControllerScript.team2 = allTeams[1];
		}
	}

	public void selectNextTeam (int teamNumber)
	{
		stepTeam(teamNumber, 1);
	}

	public void selectPreviousTeam (int teamNumber)
	{
		stepTeam(teamNumber, -1);
	}

	private void stepTeam (int teamNumber, int step)
	{
		string team = teamNumber == 1 ? ControllerScript.team1 : ControllerScript.team2;
		// Adding the length keeps the sum non-negative before %: with 32 teams, next from 31 gives
		// 0 and previous from 0 gives 31. A team not in the list has index -1, so next gives 0.
		int index = (System.Array.IndexOf(allTeams, team) + step + allTeams.Length) % allTeams.Length;
		if(teamNumber == 1)
		{
			ControllerScript.team1 = allTeams[index];
		}
		else
		{
			ControllerScript.team2 = allTeams[index];
		}
	}
}
