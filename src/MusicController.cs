/*
 * Plays or stops the attached audio according to the "Music" pref, first setting "sound" and
 * "Music" to 1 when "sound" is missing.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicController : MonoBehaviour
{
	public virtual void  Start()
	{
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("Music", 1);
		}
		audio.Stop();
		music_on();
	}
	
	public virtual void  music_on()
	{
		if (PlayerPrefs.GetInt("Music") == 1)
			audio.Play();
		else
			audio.Stop();
	}
	
	public virtual void  music_off()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
			audio.Stop();
	}
}
