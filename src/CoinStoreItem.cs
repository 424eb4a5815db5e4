/*
 * A shop row for one coin pack: it shows a localized title, forwards taps on its buy button to
 * CoinsStore.BuyItem, and can mirror its layout for right-to-left text. OnEnable and OnDisable
 * pair the click subscription, Start fills the label, and FlipLang swaps the icon and button
 * before refreshing the label. FlipLines is a standalone helper that rewraps text for Arabic in
 * the same way as ItemInfoViewer.FlipLines.
 */
using UnityEngine;
using ArabicSupport;
using System.Text;

public class CoinStoreItem : MonoBehaviour, IStoreItem
{
	public CoinsStore coinsStore;
	public tk2dUIItem buyButton;
	public string storeId;
	public string itemTitle;
	public GameObject itemIcon;
	public tk2dTextMesh itemNameLabel;
	
	
	/// <summary>
	/// Subscribing here and removing in OnDisable keeps the Buy handler attached only while the row
	/// is active.
	/// </summary>
	void OnEnable() { buyButton.OnClick += Buy; }
	void OnDisable() { buyButton.OnClick -= Buy; }
	
	void Start()
	{
		SetInfo();
	}
	
	public void Buy()
	{
		// CoinsStore appends the localized "MyLangIs" text to storeId and lowercases the result to
		// form the store product id.
		coinsStore.BuyItem( this );
	}
	
	void SetInfo()
	{
		itemNameLabel.font = GameTextsManager.instance.GetFont();
		itemNameLabel.text = GameTextsManager.instance.GetText( itemTitle , "shop-screen" , true );
		itemNameLabel.Commit();
	}
	
	/// <summary>
	/// Rewraps the text with the last line first, pulling trailing words of each following line
	/// onto a shorter line; ItemInfoViewer.FlipLines has a traced example.
	/// </summary>
	public void FlipLines(tk2dTextMesh textMesh, string text)
	{
		string[] linesToBeTrimed = textMesh.FormatText(ArabicFixer.Fix( text )).Split(new char[] {'\n'});
		if( linesToBeTrimed.Length<=1 )
		{
			textMesh.text = string.Join( "\n", linesToBeTrimed );
			return;
		}
		int linesLength = 0;
		
		for( int i = 0; i < linesToBeTrimed.Length; i ++ )
		{
			if( linesLength < linesToBeTrimed[ i ].Length )
				linesLength = linesToBeTrimed[ i ].Length;
		}
		System.Array.Reverse( linesToBeTrimed );
		for( int i = 0; i < linesToBeTrimed.Length; i ++ )
		{
			string begining = linesToBeTrimed[ i ];
			StringBuilder stringBulider= new StringBuilder(begining);
			bool Complete = false;

			while( begining.Length < linesLength  && !Complete )
			{
				if( i + 1 < linesToBeTrimed.Length )
				{
					string nextString = linesToBeTrimed[ i + 1 ];
					string[] words = textMesh.FormatText(nextString).TrimEnd( new char[]{' '} ).Split(new char[] {' '});
					stringBulider.Insert(0,  words[ words.Length - 1 ] );
					stringBulider.Insert( words[ words.Length-1].Length, ' ' );
					int removeCounter = words[ words.Length - 1 ].Length + 1;
					if( stringBulider.Length < linesLength )
					{
						linesToBeTrimed[ i + 1 ] = string.Join( " ", words, 0, words.Length - 1 );
					}
					else
					{
						stringBulider.Remove(0, removeCounter);
						Complete= true;
					}
				}
				else 
				{
					break;
				}
			}
			begining = stringBulider.ToString();
			linesToBeTrimed[ i ] = begining;
		}
		textMesh.text = string.Join( "\n", linesToBeTrimed );

	}
	
	public void FlipLang()
	{
		// The icon reference is found again by child name, replacing whatever was assigned in the
		// Inspector.
		itemIcon = transform.FindChild( "ButtonGraphic" ).gameObject;
		if( GameTextsManager.instance.CurrentLanguage == Language.Arabic )
		{
			// Arabic wants the icon to the right of the button, so a swap happens only when the
			// icon is still left of it; English wants the reverse, and other languages leave the
			// layout alone.
			if( itemIcon.transform.position.x - buyButton.transform.position.x < 0 )
			{
				FlipItems();
				
			}
		}
		else
		{
			if( GameTextsManager.instance.CurrentLanguage == Language.English)
			{
				if( buyButton.transform.position.x - itemIcon.transform.position.x < 0 )
				{
					FlipItems();
				}
			}
			
		}
		
		SetInfo();
	}
	
	void FlipItems()
	{
			// position buyButton
			Vector3 buttonPosition = buyButton.transform.position;
			// Whole world positions are exchanged, so the two objects trade x, y and z.
			buyButton.transform.position = itemIcon.transform.position;
			itemIcon.transform.position = buttonPosition;
		
	}
	
}
