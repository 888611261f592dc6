/*
 * Builds and shows a four-round tournament bracket: group 1, group 2, semifinal and final. On the
 * first entry, marked by "team_selected" being 0, matchwith draws four distinct opponents and
 * saves them together with the player's team. Start then reloads everything from PlayerPrefs,
 * fills in the flags and names, and uses "status_tounament" to show past results. Later entries
 * skip the draw, so the same opponents persist.
 */
using System;
using UnityEngine;

[Serializable]
public class matchwith1 : MonoBehaviour
{
	public GUITexture[] playerflages_guitexture;
	public GUITexture[] oppontflages_guitexture;
	public Texture2D[] flages_texture2d;
	public GUIText[] player_team_text;
	public GUIText[] oppont_team_text;
	public string[] teams_name;
	public string[] winner_team_name;
	public GUIText[] Status_winer;
	public GameObject[] checkBox;
	public GameObject[] frame;
	public GUITexture match_status_gui;
	public Texture2D[] match_status;
	[NonSerialized]
	public static int p_flage_no;
	[NonSerialized]
	public static int op_flage_no;
	private int group1;
	private int group2;
	private int semifinal;
	private int final;

	public virtual void  Start()
	{
		if (PlayerPrefs.GetInt("team_selected") == 0)
		{
			matchwith();
		}
		// Restores "playerteam" from the team fixed at the draw, so a later flag change cannot
		// alter the tournament team.
		PlayerPrefs.SetInt("playerteam", PlayerPrefs.GetInt("player_tournament"));
		p_flage_no = PlayerPrefs.GetInt("player_tournament");
		group1 = PlayerPrefs.GetInt("oponent__group1");
		group2 = PlayerPrefs.GetInt("oponent__group2");
		semifinal = PlayerPrefs.GetInt("oponent__semifinal");
		final = PlayerPrefs.GetInt("oponent__final");
		Debug.Log("oponeent  = " + group1 + group2 + semifinal + final);
		playerflages_guitexture[0].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[1].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[2].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[3].texture = flages_texture2d[p_flage_no];
		player_team_text[0].text = teams_name[p_flage_no];
		player_team_text[1].text = teams_name[p_flage_no];
		player_team_text[2].text = teams_name[p_flage_no];
		player_team_text[3].text = teams_name[p_flage_no];
		oppontflages_guitexture[0].texture = flages_texture2d[group1];
		oppontflages_guitexture[1].texture = flages_texture2d[group2];
		oppontflages_guitexture[2].texture = flages_texture2d[semifinal];
		oppontflages_guitexture[3].texture = flages_texture2d[final];
		oppont_team_text[0].text = teams_name[group1];
		oppont_team_text[1].text = teams_name[group2];
		oppont_team_text[2].text = teams_name[semifinal];
		oppont_team_text[3].text = teams_name[final];
		winner_team_name[0] = teams_name[group1];
		winner_team_name[1] = teams_name[group2];
		winner_team_name[2] = teams_name[semifinal];
		winner_team_name[3] = teams_name[final];
		// Expects a value of 1 to 4: it indexes frame and Status_winer at the status minus one,
		// and every round below it counts as played.
		int status_tournament;
		status_tournament = PlayerPrefs.GetInt("status_tounament");
		Debug.Log("status_tounament = " + status_tournament);
		int i = 0;
		frame[status_tournament - 1].active = true;
		// Each round before the current one gets a checkbox and a result, read from "player_win"
		// plus the round index: 1 means the player won, 2 means the opponent won, and anything
		// else shows withdraw.
		for (i = 0; i < status_tournament; i++)
		{
			checkBox[i].active = true;
			if (PlayerPrefs.GetInt("player_win" + i) == 1)
				Status_winer[i].text = teams_name[p_flage_no] + " Win";
			else if (PlayerPrefs.GetInt("player_win" + i) == 2)
				Status_winer[i].text = winner_team_name[i] + " Win";
			else
				Status_winer[i].text = "WithDraw";
			oppontflages_guitexture[i].active = true;
		}
		// Rounds not yet reached clear their result. Semifinal and final (slots 2 and 3) also hide
		// the opponent, while the group opponents stay visible.
		for (i = status_tournament; i < 4; i++)
		{
			if (i >= 2)
			{
				oppontflages_guitexture[i].active = false;
				oppont_team_text[i].text = string.Empty;
			}
			Status_winer[i].text = string.Empty;
		}
		// The current round's result is blanked as well. With status 2, frame 1 shows, rounds 0
		// and 1 get checkboxes, the semifinal and final opponents are hidden, and only round 0
		// keeps a result.
		Status_winer[status_tournament - 1].text = string.Empty;
	}
	
	/// <summary>
	/// Draws the opponents in round order and saves each one under its "oponent__" key. It sets
	/// "team_selected" first, so a later Start reuses these opponents.
	/// </summary>
	public virtual void  matchwith()
	{
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		PlayerPrefs.SetInt("team_selected", 1);
		// Range(0, 10) with int bounds excludes 10, so opponents come from the picker's teams 0..9.
		op_flage_no = UnityEngine.Random.Range(0, 10);
		// Each rejection loop redraws until the opponent differs from the player and from every
		// earlier opponent; with ten candidates and at most four excluded, each loop ends.
		while (p_flage_no == op_flage_no)
			op_flage_no = UnityEngine.Random.Range(0, 10);
		PlayerPrefs.SetInt("oponent__group1", op_flage_no);
		group1 = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 10);
		while (p_flage_no == op_flage_no || op_flage_no == group1)
			op_flage_no = UnityEngine.Random.Range(0, 10);
		PlayerPrefs.SetInt("oponent__group2", op_flage_no);
		group2 = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 10);
		while (p_flage_no == op_flage_no || op_flage_no == group1 || op_flage_no == group2)
			op_flage_no = UnityEngine.Random.Range(0, 10);
		PlayerPrefs.SetInt("oponent__semifinal", op_flage_no);
		semifinal = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 10);
		while (p_flage_no == op_flage_no || op_flage_no == group1 || op_flage_no == group2 || op_flage_no == semifinal)
			op_flage_no = UnityEngine.Random.Range(0, 10);
		PlayerPrefs.SetInt("oponent__final", op_flage_no);
		final = op_flage_no;
		PlayerPrefs.SetInt("player_tournament", p_flage_no);
	}
	
	static matchwith1()
	{
		p_flage_no = 0;
		op_flage_no = 0;
	}
}
