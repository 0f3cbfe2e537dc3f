/*
 * Serializable upgrade data holding text, a chance, a value and a price.
 */
using System;

[Serializable]
public struct Upgrade
{
	public string name;
	public string description;
	public int	  chance;
	public int 	  value;
	public long   price;
}
