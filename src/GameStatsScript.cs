using UnityEngine;

/// <summary>
/// Counts of the current match that the summary shows.
/// </summary>
public class GameStatsScript : MonoBehaviour
{
	public static int ownTeamPasses;
	public static int otherTeamPasses;
	public static int ownTeamCorner;
	public static int otherTeamCorner;
	public static int ownTeamAttacks;
	public static int otherTeamAttacks;
}
