using UnityEngine;

/// <summary>
/// One persistent instance across scene loads, reached through instance, holding the tournament's
/// progress.
/// </summary>
public class TorunametManagerScript : MonoBehaviour
{
	private static TorunametManagerScript mInstance = null;
	public static TorunametManagerScript instance
	{
		get
		{
			return mInstance;
		}
	}

	public int tournamentProgressStatus = 0;

	public void Awake ()
	{
		// As LevelSelectionManager: the first instance and its progress survive.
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
}
