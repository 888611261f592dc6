/*
 * Cycles a team choice through ten flags with a hover-and-click button. Entering plays the click
 * sound and highlights the button, leaving restores its normal texture, and releasing steps the
 * index. The index is static, so every FlagSelector shares it and a Next and a Back button stay in
 * step. Each change is saved to "playerteam", which Start reads back, and updates the flag, the
 * name and the goalkeeper's uniform.
 */
using System;
using UnityEngine;

[Serializable]
public class FlagSelector : MonoBehaviour
{
	public GUITexture btn_GUI;
	public Texture2D normal_texture;
	public Texture2D selector_texture;
	public GUITexture flag_GUI;
	public Texture2D[] flag_texture;
	public GUIText flag_text;
	public string[] flag_name;
	public Teams team;
	public btn_Status Btn_Status;
	public GameObject Goalkeeper;
	public Texture2D[] uniform_Texture;
	public AudioClip click_btnsSound;
	[NonSerialized]
	public static int p_flage_no;
	[NonSerialized]
	public static int op_flage_no;

	public virtual void  OnMouseEnter()
	{
		btn_sound();
		btn_GUI.texture = selector_texture;
	}
	
	public virtual void  OnMouseExit()
	{
		btn_GUI.texture = normal_texture;
	}
	
	public virtual void  OnMouseUp()
	{
		Action_perform();
	}
	
	public virtual void  Action_perform()
	{
		switch (Btn_Status)
		{
			case btn_Status.Next: 
			{
				btn_sound();
				// Next wraps 9 to 0 and Back wraps 0 to 9, so flag_texture, flag_name and
				// uniform_Texture each need ten entries.
				if (p_flage_no < 9)
					p_flage_no++;
				else
					p_flage_no = 0;
				break;
			}
			case btn_Status.Back: 
			{
				btn_sound();
				if (p_flage_no > 0)
					p_flage_no--;
				else
					p_flage_no = 9;
				break;
			}
		}
		PlayerPrefs.SetInt("playerteam", p_flage_no);
		flag_GUI.texture = flag_texture[p_flage_no];
		Goalkeeper.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		flag_text.text = flag_name[p_flage_no];
		Debug.Log(" = " + p_flage_no);
	}
	
	public virtual void  btn_sound()
	{
		// Plays only when "sound" is 1, the value MusicController sets when the key is missing.
		if (PlayerPrefs.GetInt("sound") == 1)
			audio.PlayOneShot(click_btnsSound);
	}
	
	public virtual void  Start()
	{
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		flag_GUI.texture = flag_texture[p_flage_no];
		Goalkeeper.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		flag_text.text = flag_name[p_flage_no];
	}
	
	public FlagSelector()
	{
		team = Teams.Player;
		Btn_Status = btn_Status.Next;
	}
	
	static FlagSelector()
	{
		p_flage_no = 0;
		op_flage_no = 0;
	}
}
