/*
 * Runs a car customisation screen with Unity's immediate-mode GUI. Start shows the car stored
 * under "selectedCar", paints each of the four bodies with its saved colour, lays out nine swatch
 * rectangles and applies the saved mute settings. OnGUI runs on every GUI event: it recolours and
 * saves the current car when a swatch is clicked, cycles the cars with the arrow buttons, and
 * loads scenes from the back and continue buttons. PlayerPrefs is the only shared state:
 * "selectedCar" holds the car index 0..3 and "car0" to "car3" hold each car's colour index 0..8,
 * so choices survive scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class CarSelectionGUI : MonoBehaviour
{
	public Texture blueTexture;
	public Texture choclateTexture;
	public Texture cyanTexture;
	public Texture greenTexture;
	public Texture magendaTexture;
	public Texture OrangeTexture;
	public Texture pinkTexture;
	public Texture redTexture;
	public Texture yellowTexture;
	public Texture colorBarTexture;
	public GUIStyle backTexture;
	public GUIStyle continueTexture;
	public GUIStyle rightTexture;
	public GUIStyle leftTexture;
	public Texture selectTexture;
	public Texture[] carParameters;
	public GameObject ramp;
	public GUIStyle emptyStyle;
	public Material[] colors;
	public GameObject[] body;
	private Rect[] rects;
	public GameObject[] cars;
	public AudioClip buttonSound;
	public AudioSource musicSource;
	public AudioSource soundSource;

	public virtual void  Start()
	{
		emptyStyle = new GUIStyle();
		rects = new Rect[9];
		cars[PlayerPrefs.GetInt("selectedCar", 0)].active = true;
		// Each body takes the colour at its saved index, so colors needs nine entries to cover
		// every index a swatch click can store.
		body[0].renderer.material.color = colors[PlayerPrefs.GetInt("car0", 0)].color;
		body[1].renderer.material.color = colors[PlayerPrefs.GetInt("car1", 0)].color;
		body[2].renderer.material.color = colors[PlayerPrefs.GetInt("car2", 0)].color;
		body[3].renderer.material.color = colors[PlayerPrefs.GetInt("car3", 0)].color;
		// The nine swatches sit side by side, stepping 0.11 of the width with each one 0.1 wide,
		// which leaves a 0.01 gap; every size scales with width only. At 1000 px wide, swatch 3
		// sits at x 340 and y about 4.7, is 100 by 64 px, and lies inside the 76 px bar that OnGUI
		// draws first.
		rects[0] = new Rect(Screen.width * 0.01f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[1] = new Rect(Screen.width * 0.12f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[2] = new Rect(Screen.width * 0.23f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[3] = new Rect(Screen.width * 0.34f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[4] = new Rect(Screen.width * 0.45f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[5] = new Rect(Screen.width * 0.56f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[6] = new Rect(Screen.width * 0.67f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[7] = new Rect(Screen.width * 0.78f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		rects[8] = new Rect(Screen.width * 0.89f, Screen.width * (0.066f / 14), Screen.width * 0.1f, Screen.width * 0.064f);
		// Only the exact string "True" unmutes; any other stored value leaves the source muted,
		// and effects follow the same rule.
		if (PlayerPrefs.GetString("MusicOn") == "True")
			musicSource.mute = false;
		else
			musicSource.mute = true;
		if (PlayerPrefs.GetString("SoundOn") == "True")
			soundSource.mute = false;
		else
			soundSource.mute = true;
	}
	
	/// <summary>
	/// Drawing order sets layering: the bar goes first, the swatches go over it, and the selection
	/// marker is drawn near the end over its swatch.
	/// </summary>
	public virtual void  OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.width * 0.076f), colorBarTexture);
		GUI.DrawTexture(rects[0], blueTexture);
		// An invisible emptyStyle button lies over each swatch so the swatch can be clicked. A
		// click recolours the current body at once and stores the index under "car" plus the car
		// index, so car 2 choosing swatch 0 writes "car2" = 0. It also copies the index to
		// "selectedColor" and plays the click sound. The eight blocks that follow differ only in
		// index and texture.
		if (GUI.Button(rects[0], string.Empty, emptyStyle))
		{
			Debug.Log("blue");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[0].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 0);
			PlayerPrefs.SetInt("selectedColor", 0);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[1], choclateTexture);
		if (GUI.Button(rects[1], string.Empty, emptyStyle))
		{
			Debug.Log("choclate");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[1].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 1);
			PlayerPrefs.SetInt("selectedColor", 1);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[2], cyanTexture);
		if (GUI.Button(rects[2], string.Empty, emptyStyle))
		{
			Debug.Log("cyan");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[2].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 2);
			PlayerPrefs.SetInt("selectedColor", 2);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[3], greenTexture);
		if (GUI.Button(rects[3], string.Empty, emptyStyle))
		{
			Debug.Log("green");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[3].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 3);
			PlayerPrefs.SetInt("selectedColor", 3);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[4], magendaTexture);
		if (GUI.Button(rects[4], string.Empty, emptyStyle))
		{
			Debug.Log("magenda");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[4].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 4);
			PlayerPrefs.SetInt("selectedColor", 4);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[5], OrangeTexture);
		if (GUI.Button(rects[5], string.Empty, emptyStyle))
		{
			Debug.Log("orange");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[5].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 5);
			PlayerPrefs.SetInt("selectedColor", 5);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[6], pinkTexture);
		if (GUI.Button(rects[6], string.Empty, emptyStyle))
		{
			Debug.Log("pink");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[6].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 6);
			PlayerPrefs.SetInt("selectedColor", 6);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[7], redTexture);
		if (GUI.Button(rects[7], string.Empty, emptyStyle))
		{
			Debug.Log("red");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[7].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 7);
			PlayerPrefs.SetInt("selectedColor", 7);
			soundSource.PlayOneShot(buttonSound);
		}
		GUI.DrawTexture(rects[8], yellowTexture);
		if (GUI.Button(rects[8], string.Empty, emptyStyle))
		{
			Debug.Log("yellow");
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[8].color;
			PlayerPrefs.SetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 8);
			PlayerPrefs.SetInt("selectedColor", 8);
			soundSource.PlayOneShot(buttonSound);
		}
		
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.width * 0.065f), string.Empty, backTexture))
		{
			Debug.Log("press");
			soundSource.PlayOneShot(buttonSound);
			Application.LoadLevelAsync(0);
		}
		if (GUI.Button(new Rect(Screen.width - Screen.width * 0.26f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.width * 0.065f), string.Empty, continueTexture))
		{
			Debug.Log("press");
			soundSource.PlayOneShot(buttonSound);
			// Continue loads build scene 2, the same scene Update opens on Escape.
			Application.LoadLevelAsync(2);
		}
		// The left button steps the car index up and wraps from 3 to 0. It hides the old car
		// before writing the new index, then shows the car at the new index. It keeps the body
		// colour already set in Start or by a swatch click.
		if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.07f), string.Empty, leftTexture))
		{
			soundSource.PlayOneShot(buttonSound);
			Debug.Log("press");
			cars[PlayerPrefs.GetInt("selectedCar", 0)].active = false;
			if (PlayerPrefs.GetInt("selectedCar", 0) == 3)
				PlayerPrefs.SetInt("selectedCar", 0);
			else
				PlayerPrefs.SetInt("selectedCar", PlayerPrefs.GetInt("selectedCar", 0) + 1);
			cars[PlayerPrefs.GetInt("selectedCar", 0)].active = true;
		}
		// The right button steps down and wraps from 0 to 3, and repaints the new body from its
		// saved "car" key before showing it.
		if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.07f), string.Empty, rightTexture))
		{
			Debug.Log("press");
			soundSource.PlayOneShot(buttonSound);
			cars[PlayerPrefs.GetInt("selectedCar", 0)].active = false;
			if (PlayerPrefs.GetInt("selectedCar", 0) == 0)
				PlayerPrefs.SetInt("selectedCar", 3);
			else
				PlayerPrefs.SetInt("selectedCar", PlayerPrefs.GetInt("selectedCar", 0) - 1);
			body[PlayerPrefs.GetInt("selectedCar", 0)].renderer.material.color = colors[PlayerPrefs.GetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 0)].color;
			cars[PlayerPrefs.GetInt("selectedCar", 0)].active = true;
		}
		// The current car's saved colour index picks which swatch rect gets selectTexture, so that
		// stored value must stay within 0..8.
		GUI.DrawTexture(rects[PlayerPrefs.GetInt("car" + PlayerPrefs.GetInt("selectedCar", 0), 0)], selectTexture);
		// Shows the stats image for the current car, so carParameters needs one texture per car
		// index.
		GUI.DrawTexture(new Rect(0, Screen.width * 0.1f, Screen.width * 0.3f, Screen.width * 0.2f), carParameters[PlayerPrefs.GetInt("selectedCar", 0)]);
	}
	
	public virtual void  Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevelAsync(2);
	}
}
