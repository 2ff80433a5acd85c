/*
 * Single shared player for goal and whistle clips, reached through instance; both sounds play only
 * when sound is enabled.
 */
using System;
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
	private static SoundEffectManager mInstance;

	public AudioClip[] goalSoundClip;

	public AudioClip whistleSoundClip;

	public static SoundEffectManager instance
	{
		get
		{
			return SoundEffectManager.mInstance;
		}
	}

	public SoundEffectManager()
	{
	}

	public void Awake()
	{
		// The first instance to wake becomes the shared one; later copies destroy their
		// GameObject.
		if (SoundEffectManager.mInstance != null)
		{
			Debug.Log("DESTROY");
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			SoundEffectManager.mInstance = this;
		}
	}

	private void Start()
	{
	}

	public void playGoalSound()
	{
		if (ControllerScript.isSoundOn())
		{
			// The integer Range excludes its maximum, so each index from 0 to Length - 1 is
			// equally likely.
			int clipIndex = UnityEngine.Random.Range(0, this.goalSoundClip.Length);
			base.GetComponent<AudioSource>().PlayOneShot(this.goalSoundClip[clipIndex]);
		}
	}

	public void playWhistleSound()
	{
		if (ControllerScript.isSoundOn())
		{
			base.GetComponent<AudioSource>().PlayOneShot(this.whistleSoundClip);
		}
	}
}
