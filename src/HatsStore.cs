/*
 * Hat and remove-ads shop that sends purchases to SmartIAP and, on OnIAPHat notifications, marks
 * the matching HatData owned, saves it and posts OnHatOwned for the shop rows.
 */
using UnityEngine;

public class HatsStore : Store
{
	public HatListData hatDataList;
	public BuyMoreCoinsWindow coinsWindow;
	public tk2dUIItem restorePurchasesBtn;
	public tk2dUIItem arabicRestoreBtn;
	 protected override void OnEnable()
    {
        base.OnEnable();
		restorePurchasesBtn.OnClick += restorePurchasesBtn_OnClick;
		arabicRestoreBtn.OnClick += restorePurchasesBtn_OnClick;
		NotificationCenter.defaultCenter.addListener( OnIAPHat , NotificationType.OnIAPHat );
		
		NotificationCenter.defaultCenter.addListener( OnHatDataArrived , NotificationType.OnHatDataArrived );
    }
    protected override void OnDisable()
    {
        base.OnDisable();
		restorePurchasesBtn.OnClick -= restorePurchasesBtn_OnClick;
		arabicRestoreBtn.OnClick -= restorePurchasesBtn_OnClick;
		NotificationCenter.defaultCenter.removeListener( OnIAPHat , NotificationType.OnIAPHat );
		NotificationCenter.defaultCenter.removeListener( OnHatDataArrived , NotificationType.OnHatDataArrived );

    }
	void restorePurchasesBtn_OnClick ()
	{
		SmartIAP.Instance().RestoreCompletedTransactions();
	}
	
	void OnHatDataArrived( Notification note )
	{
	}

	/// <summary>
	/// The product name is mapped back to a HatId by appending all its digits to "hat-", so
	/// "rcr_hat_3" plus the language text gives "hat-3"; names starting with "rcr_removeads" map to
	/// "RemoveAds" instead.
	/// </summary>
	void OnIAPHat( Notification note )
	{
		string itemName = (string)note.userInfo;
		
		
		string checkFor = "hat-";
		
		foreach( char c in itemName)
        {
            if (char.IsDigit(c))
            {
                checkFor+=(c);
            }
        }
		
		string removeAds = "RCR_RemoveAds";
		removeAds = removeAds.ToLower( );
		if(itemName.StartsWith(removeAds))
		{
			checkFor= "RemoveAds";
		}
		
		print("revertHatId    "+checkFor);
		print("StoreItemName   "+removeAds);
		
		// HatData objects live in the shared asset list, so setting isOwned here is what HatOwned
		// and the rows later read.
		HatData hatData = hatDataList[ checkFor ];
		hatData.isOwned = 1;
		DataCenter.instance.SaveHatData( );
		GA.API.Business.NewEvent( "Purchase:"+ checkFor , "USD", hatData.price );
		NotificationCenter.defaultCenter.postNotification( new Notification( NotificationType.OnHatOwned , checkFor ) );
	}

	public void BuyItem( HatStoreItem item )
	{
		string lang =  GameTextsManager.instance.GetText("MyLangIs" , "game-build" , false );
		// Builds the product id from storeId: "hat-3" becomes "RCR_Hat_3" plus the language text,
		// then all lowercase.
		string itemIAPName = "RCR_" + item.storeId.Replace('h','H').Replace('-','_') + lang;
		SmartIAP.Instance().Purchase( itemIAPName.ToLower( ) );
		GA.API.Design.NewEvent("Store-Purchase:InApp:"+item.storeId);
	}
	
	public bool HatOwned( string hatId )
	{
		if( hatDataList[ hatId ].isOwned == 1 )
		{
			return true;
		}
		return false;
	}

}
