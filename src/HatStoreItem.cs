/*
 * Shop row for one hat, or for the remove-ads item, whose id is the GameObject's name. Awake wires
 * up child widgets by name, Start fills the labels from HatListData and sets which of the buy,
 * select and selected buttons show, and taps go to HatsStore.BuyItem or to SelectHat. When
 * HatsStore posts OnHatOwned, every row hears it but only the one whose id matches refreshes, and
 * OnPlayerHatChanged makes each row redraw its selection state.
 */
using UnityEngine;

public class HatStoreItem : MonoBehaviour, IStoreItem
{
	public HatListData hatListData;
	public HatsStore hatsStore;
	public tk2dUIItem buyButton;
	public string storeId;
	public GameObject itemIcon;
	public tk2dTextMesh itemNameLabel;
	public tk2dTextMesh itemDescriptionLabel;
	public tk2dTextMesh itemPriceLabel;
	public tk2dUIItem selectButton;
	public tk2dUIItem selectedButton;
	public tk2dSprite backGround;
	
	private HatData hatData;

	void InitItems()
	{
		// The name must equal a HatId in hatListData, since UpdateItemInfo reads the looked-up
		// record without a null check.
		storeId = gameObject.name;
		// Child references found by name replace any set in the Inspector; FlipLang calls this
		// again before moving them.
		itemIcon = transform.FindChild( "ButtonGraphic" ).gameObject;
		itemNameLabel = transform.FindChild( "Name" ).GetComponent<tk2dTextMesh>();
		itemDescriptionLabel = transform.FindChild( "Description" ).GetComponent<tk2dTextMesh>();
		itemPriceLabel = transform.FindChild( "Price" ).GetComponent<tk2dTextMesh>();
		buyButton = transform.FindChild( "BuyButton" ).GetComponent<tk2dUIItem>();
		selectButton = transform.FindChild( "SelectButton" ).GetComponent<tk2dUIItem>();
		selectedButton = transform.FindChild( "SelectedButton" ).GetComponent<tk2dUIItem>();
		backGround = transform.FindChild( "background" ).GetComponent<tk2dSprite>();
	}
	
	/// <summary>
	/// Awake runs before OnEnable, so the buttons are found before their click handlers are
	/// attached.
	/// </summary>
	void Awake()
	{
		InitItems();
	}
	
	void OnEnable()
	{
		buyButton.OnClick += Buy;
		selectButton.OnClick += selectButton_OnClick;
		
		NotificationCenter.defaultCenter.addListener(OnPlayerHatChanged , NotificationType.OnPlayerHatChanged);
		NotificationCenter.defaultCenter.addListener(OnHatOwned, NotificationType.OnHatOwned);
		
	}
	void OnDisable()
	{
		buyButton.OnClick -= Buy;
		selectButton.OnClick -= selectButton_OnClick;

		NotificationCenter.defaultCenter.removeListener(OnPlayerHatChanged , NotificationType.OnPlayerHatChanged);
		NotificationCenter.defaultCenter.removeListener(OnHatOwned, NotificationType.OnHatOwned);
	
	}
	
	void OnHatOwned( Notification note )
	{
		string hatId = (string)note.userInfo;
		
		if( hatId == storeId )
		{
			UpdateItemInfo();
			// An owned id without "hat" or "Hat", such as "RemoveAds" from HatsStore, turns off
			// banner ads instead of selecting a hat.
			if(!hatId.Contains("hat") && !hatId.Contains("Hat"))
			{
				Debug.Log("REMOVEE ADS");
				DataCenter.instance.canShowBannerAds = false;
				ManagerMainMenu.instance.AdsManager.ShowAdsBanner(true);
			}
			else
			{
				// The row is redrawn and the newly bought hat is made the selected one.
				SetSelectedState();
				SelectHat();
			}
		}
	}
	
	void OnPlayerHatChanged(Notification note)
	{
		SetSelectedState();
	}
	
	void Start()
	{
		UpdateItemInfo();
		SetSelectedState();
	}
	
	public void Buy()
	{
		hatsStore.BuyItem( this );
	}
	void SelectHat()
	{
		// Unowned hats cannot be selected, so a select tap on them does nothing.
		if( hatsStore.HatOwned( storeId ) )
		{
			DataCenter.instance.SelectedHat = storeId;
		}
	}
	
	void selectButton_OnClick()
	{
		SelectHat();
	}
	
	public void UpdateItemInfo()
	{	
		
		// Caches the record that SetSelectedState reads, so this must run before that method, as
		// Start does.
		hatData = hatListData[ storeId ];
		
		// font
		itemDescriptionLabel.font = GameTextsManager.instance.GetFont();
		// Description and price are left blank; only the localized name is shown.
		itemDescriptionLabel.text = string.Empty;
		itemDescriptionLabel.Commit();
		
		// font
		itemNameLabel.font = GameTextsManager.instance.GetFont();
		itemNameLabel.text = GameTextsManager.instance.GetText(hatData.Name , "shop-screen" , true );
		itemNameLabel.Commit();
		itemPriceLabel.text = string.Empty;
		itemPriceLabel.Commit();
	}
	
	public void SetSelectedState()
	{
		// Starts from the unowned layout with only the buy button visible, then overrides it when
		// the hat is owned.
		buyButton.gameObject.SetActive( true );
		selectButton.gameObject.SetActive( false );
		selectedButton.gameObject.SetActive( false );
		
		if( hatData.isOwned == 1 )
		{
			
			buyButton.gameObject.SetActive( false );
			// The selected hat gets the highlighted background and the selected badge; other owned
			// hats get the plain background and a select button.
			if( DataCenter.instance.SelectedHat == storeId )
			{
				backGround.SetSprite("menu-buy-selected");
				selectButton.gameObject.SetActive( false );
				selectedButton.gameObject.SetActive( true );
				
			}
			else
			{
				backGround.SetSprite("menu-buy");
				selectButton.gameObject.SetActive( true );
				selectedButton.gameObject.SetActive( false );
			}
		}
	}
	
	public void FlipLang()
	{
		InitItems();
	
		// Same rule as the coin row: Arabic moves the icon right of the buy button, English moves
		// it left, and other languages keep the layout.
		if( GameTextsManager.instance.CurrentLanguage == Language.Arabic )
		{
			if( itemIcon.transform.position.x - buyButton.transform.position.x < 0 )
			{
				FlipItems();
				
			}
		}
		else if( GameTextsManager.instance.CurrentLanguage == Language.English )
		{
			if( buyButton.transform.position.x - itemIcon.transform.position.x < 0 )
			{
				FlipItems();
			}
		}
		UpdateItemInfo();
	}
	
	/// <summary>
	/// The buttons take the icon's x and z and the icon takes the buy button's old x and z, while
	/// every object keeps its own y, so the three buttons end up in the icon's former column.
	/// </summary>
	void FlipItems()
	{
		// position buyButton
		Vector3 buttonPosition = buyButton.transform.position;
		buyButton.transform.position = new Vector3( itemIcon.transform.position.x , buyButton.transform.position.y , itemIcon.transform.position.z  );
		selectButton.transform.position = new Vector3( itemIcon.transform.position.x , selectButton.transform.position.y , itemIcon.transform.position.z  );
		selectedButton.transform.position = new Vector3( itemIcon.transform.position.x , selectedButton.transform.position.y , itemIcon.transform.position.z  );
		itemIcon.transform.position = new Vector3( buttonPosition.x , itemIcon.transform.position.y , buttonPosition.z  );
	}
}
