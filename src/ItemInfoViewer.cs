/*
 * Fills an item details panel: it moves the given icon under iconPosition, shows the name and an
 * Arabic-fixed, line-flipped description, shows the level as a sprite or a number, and hides the
 * price when it is empty. FlipLines does the rewrapping for right-to-left text.
 */
using UnityEngine;
using System.Text;
using ArabicSupport;

public class ItemInfoViewer : MonoBehaviour
{
	public tk2dTextMesh descriptionText;
	public tk2dTextMesh priceText;
	public tk2dTextMesh itemNameLabel;
	public tk2dTextMesh levelLabel;
	public tk2dSprite levelIndicator;
	
	public Transform iconPosition;
	
	
	public void DisplayItemInfo( string itemName , GameObject icon , string description , string price , int amount , bool isMaxLevel , bool showLevelIndicator )
	{
		// Destroy takes effect at the end of the frame, so childCount stays fixed while the loop
		// removes the previous icons.
		if( iconPosition.childCount > 0 )
		{
			for( int i = 0 ; i < iconPosition.childCount ; i ++ )
			{
				Destroy( iconPosition.GetChild( i ).gameObject );
			}
		}
		
		// The new icon is reparented after the destroy calls, so it is not among the children
		// removed.
		icon.transform.parent = iconPosition;
		icon.transform.localPosition = Vector3.zero;
		// FlipLines overwrites this text with the rewrapped version before Commit.
		descriptionText.text = ArabicFixer.Fix(description);
		FlipLines( descriptionText , description  );
		descriptionText.Commit();
		
		itemNameLabel.text = ArabicFixer.Fix(itemName);
		itemNameLabel.Commit();
		
		if( showLevelIndicator )
		{
			levelIndicator.gameObject.SetActive( true );
			levelLabel.gameObject.SetActive( false );
			// amount picks the sprite, so 3 shows "bonus-levels-big/3".
			levelIndicator.SetSprite("bonus-levels-big/"+amount.ToString());
		}
		else
		{
			levelIndicator.gameObject.SetActive( false );
			levelLabel.gameObject.SetActive( true );
			levelLabel.text = amount.ToString();
			levelLabel.Commit();
		}
		
		if( price == string.Empty )
		{
			priceText.gameObject.SetActive( false );
		}
		else
		{
			priceText.gameObject.SetActive( true );
			priceText.text = price;
			priceText.Commit();
		}
		
	}
	
	/// <summary>
	/// Wraps text with the mesh's own formatting, reverses the line order, then fills each short
	/// line from the front with the last words of the line after it until one more word would reach
	/// the longest line's length. For "aa bb cc" over "dd" (longest 8) the reversed lines are "dd"
	/// and "aa bb cc"; "cc" moves up to give "cc dd", "bb" would make 8 and is put back, and the
	/// result is "cc dd" over "aa bb".
	/// </summary>
	public void FlipLines(tk2dTextMesh textMesh, string text)
	{
		string[] linesToBeTrimed = textMesh.FormatText(ArabicFixer.Fix( text )).Split(new char[] {'\n'});
		
		if( linesToBeTrimed.Length <= 1 )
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
			
			// begining is not changed inside the loop, so only Complete or the break ends it.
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
							// Undoes the last insert, word and space together, because it would
							// reach the longest length.
							stringBulider.Remove(0,  removeCounter  );
							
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
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
