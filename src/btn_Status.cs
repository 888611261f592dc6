using System;

/// <summary>
/// What a team picker button does: Next steps forward through the teams, Back steps backward.
/// </summary>
[Serializable]
public enum btn_Status
{
	Next,
	Back
}
