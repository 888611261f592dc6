using System;

/// <summary>
/// The side a team control belongs to; the team picker's buttons belong to the player.
/// </summary>
[Serializable]
public enum Teams
{
	Player
}
