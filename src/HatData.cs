/*
 * Serializable record of one shop hat; isOwned is 1 once bought.
 */
using UnityEngine;

[System.Serializable]
public class HatData
{
	public string HatId;
	public string Name;
	public string description;
	public int price;
	public int isOwned;
}
