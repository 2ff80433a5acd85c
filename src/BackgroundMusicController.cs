using UnityEngine;

/// <summary>
/// One persistent instance across scene loads, reached through instance. Plays the music of its
/// AudioSource while sound is on.
/// </summary>
public class BackgroundMusicController : MonoBehaviour
{
	private static BackgroundMusicController mInstance = null;
	public static BackgroundMusicController instance
	{
		get
		{
			return mInstance;
		}
	}

	public void Awake ()
	{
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

	public void play ()
	{
		AudioSource music = GetComponent<AudioSource>();
		if(!ControllerScript.isSoundOn())
		{
			music.Stop();
		}
		else if(!music.isPlaying)
		{
			music.Play();
		}
	}
}
