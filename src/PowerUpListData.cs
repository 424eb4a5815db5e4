using UnityEngine;

public class PowerUpListData : ScriptableObject
{
	public PowerUpData[] powerUps;

	[System.Serializable]
	public class PowerUpData
	{
		public LevelData nextLevelData;
	}

	[System.Serializable]
	public class LevelData
	{
		public int price;
	}
}
