/*
 * Serializable record of an achievement's value and description text.
 */
using System;

[Serializable]
public struct Achivment
{
	public int	  value;
    public string description;
}
