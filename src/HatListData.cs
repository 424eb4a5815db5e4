/*
 * ScriptableObject list of hats; its string indexer scans for a matching HatId and returns null
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class HatListData : ScriptableObject
{
	public HatData[] hats;
	public HatData this[string indexer]
	{
		get
		{
			foreach( HatData item in hats )
			{
				if( item.HatId == indexer )
				{
					return item;
				}
			}
			return null;
		}
	}

	void Start()
	{
		
	}   
	
	void Update()
	{
		
	}
}
