using UnityEngine;

public class CoinsStore : Store
{
	
	
	public void BuyItem( CoinStoreItem item )
	{
		base.BuyItem();
		string lang =  GameTextsManager.instance.GetText("MyLangIs" , "game-build" , false );
		// The product id is storeId plus the per-language text under "MyLangIs", lowercased before
		// purchase.
		string itemIAPName = item.storeId + lang;
		SmartIAP.Instance().Purchase( itemIAPName.ToLower( ) );
		GA.API.Design.NewEvent("Store-Purchase:InApp:" + item.storeId);	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
