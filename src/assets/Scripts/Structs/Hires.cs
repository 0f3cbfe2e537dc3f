/*
 * Serializable data for a hireable item: price, text, value and required achievement count.
 */
using System;
using UnityEngine;

[Serializable]
public struct Hires
{
	public string name;
    public int    value;
    public long   price;
    public string description;
    public string message;
    public int required_achivements;
}
