/*
 * Holds the localized text table as a serializable asset: named groups of GameText entries, each
 * with one string per Language index, plus one font per language. GetNewId scans every group for
 * the highest id, GetGroupByName finds a group by exact name, and AddNewText rejects an alias that
 * is already in the group.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameTextsData : ScriptableObject
{
	public List<GameTextGroup> GameTextGroups;
	public List<tk2dFontData> fonts;

	int textIdCounter;

	/// <summary>
	/// Returns one more than the largest TextId across all groups, or 1 when there are no texts.
	/// For example, ids 5 and 9 give 10.
	/// </summary>
	public int GetNewId()
	{
		int id = 0;

		foreach (GameTextGroup group in GameTextGroups)
		{
			foreach (GameText text in group.GameTexts)
			{
				if (id < text.TextId)
					id = text.TextId;
			}
		}

		return id + 1;
	}

	public GameTextGroup GetGroupByName(string groupName)
	{
		foreach (GameTextGroup group in GameTextGroups)
		{
			// The comparison is exact and case-sensitive. The first group with the name wins, and
			// null means no group has it.
			if (groupName == group.GroupName)
				return group;
		}

		return null;
	}
}

[System.Serializable]
public class GameTextGroup
{
	public string GroupName;
	public bool isFoldout;
	public List<GameText> GameTexts;

	public GameTextGroup(string name)
	{
		GameTexts = new List<GameText>();

		GroupName = name;
		isFoldout = false;
	}
	
	public bool AddNewText(GameText gameText)
	{
		foreach (GameText text in GameTexts)
		{
			// The alias match here is exact, so two aliases that differ only in case or spacing
			// are both added, although GetText treats them as one.
			if (text.Alias == gameText.Alias)
				return false;
		}

		GameTexts.Add(gameText);

		return true;
	}
}

[System.Serializable]
public class GameText 
{
	public int TextId
	{
		get
		{
			return textId;
		}
	}
	
	[SerializeField] int textId;

	public string Alias;
	public string AliasGroup;

	public List<string> texts;
	
	public bool fieldFocused;

	public GameText(int id)
	{
		textId = id;
		Alias = string.Empty;
		AliasGroup = string.Empty;
		texts = new List<string>();
	}

	public void SetId(int id)
	{
		textId = id;
	}

	public string GetTextOfLanguage(Language language)
	{
		// texts is indexed by the integer value of the Language enum, so it needs an entry for
		// every language in use or this throws.
		return texts[(int)language];
	}
}
