/*
 * Slides the store panel in and out with iTween, keeps the coin and magic-dates labels in step
 * with DataCenter, and switches views between store tabs. Show and Hide reuse one Hashtable built
 * in Start, so they depend on Start having run. Show adds the completion callback keys and Hide
 * removes them, which lets the next Show add them again. When the slide-in finishes, DoneTween
 * turns off the game camera and pauses parallax scrolling; Hide turns both back on at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerStore : MonoBehaviour
{
    
    public static ManagerStore instance;
    
    public StoreTab selectedTab;
    
    public tk2dTextMesh coinsLabel;
    public tk2dTextMesh datesLabel;
    
    [HideInInspector]
    public bool IsStoreOpened;
    
    GameObject currentView;

    Vector3 startingPos;

    Hashtable transitionHT;

    #region MonoBehaviour

    void OnEnable()
    {
        if (instance == null) {
            instance = this;
        } 
        NotificationCenter.defaultCenter.addListener(OnIAPCoins, NotificationType.OnIAPCoins);
        NotificationCenter.defaultCenter.addListener(OnStorePurchase, NotificationType.OnStorePurchase);
    }


    void OnDisable()
    {
        NotificationCenter.defaultCenter.removeListener(OnIAPCoins, NotificationType.OnIAPCoins);
        NotificationCenter.defaultCenter.removeListener(OnStorePurchase, NotificationType.OnStorePurchase);
    }
    #endregion

    #region Notification Callbacks
    void OnStorePurchase(Notification note)
    {
        DisplayCoins();
    }

    void OnIAPCoins(Notification note)
    {
        DisplayCoins();
    }
    #endregion

    void Awake()
    {
        // Awake fills the labels before any Start runs. Purchase and coin notifications refresh
        // them later.
        DisplayCoins();
    }

    void Start()
    {
        startingPos = transform.position;

        selectedTab.Select();

        transitionHT = new Hashtable();
        // Show re-reads the parent's position on every call, so these first x and y values are
        // replaced before any tween uses them.
        transitionHT.Add("x", transform.parent.position.x);
        transitionHT.Add("y", transform.parent.position.y);
        transitionHT.Add("time", 0.5f);
        transitionHT.Add("easetype", iTween.EaseType.spring);
    }

    void Update()
    {

    }

    public void DisplayCoins()
    {
        coinsLabel.text = DataCenter.instance.Coins.ToString();
        coinsLabel.Commit();
        
        datesLabel.text = DataCenter.instance.MagicDates.ToString();
        datesLabel.Commit();
    }

    public void Show()
    {
        IsStoreOpened = true;

        transitionHT["x"] = transform.parent.position.x;
        transitionHT["y"] = transform.parent.position.y;
        transitionHT["easetype"] = iTween.EaseType.spring;

        // Hashtable.Add throws if a key already exists, so each Show must be the first call or
        // follow a Hide for these keys to be absent.
        transitionHT.Add("oncomplete", "DoneTween");
        transitionHT.Add("oncompletetarget", gameObject);

        iTween.MoveTo(gameObject, transitionHT);

    }

    void DoneTween()
    {
        ManagerGame.instance.gameCamera.enabled = false;
        ManagerGame.instance.parallaxBagrounds.PauseScrolling();
    }

    public void Hide()
    {
        // The camera and scrolling are restored immediately, not after the tween, unlike Show,
        // which waits for DoneTween.
        IsStoreOpened = false;
        ManagerGame.instance.gameCamera.enabled = true;
        ManagerGame.instance.parallaxBagrounds.ResumeScrolling();

        transitionHT["x"] = startingPos.x;
        transitionHT["y"] = startingPos.y;
        transitionHT["easetype"] = iTween.EaseType.easeInBack;
        transitionHT.Remove("oncomplete");
        transitionHT.Remove("oncompletetarget");

        iTween.MoveTo(gameObject, transitionHT);
    }

    void SetView(GameObject storeObject)
    {
        // Selecting the view already shown does nothing. Otherwise the previous view, if there is
        // one, is deactivated before the new one is activated.
        if (currentView != storeObject)
        {
            if (currentView)
            {
                currentView.SetActive(false);
            }
            currentView = storeObject;
            currentView.SetActive(true);
        }
    }

    #region Public Methods
    public void TabSelected(StoreTab tab)
    {
        // The old tab is deselected only when a different tab is chosen. The view is set either
        // way.
        if (selectedTab != tab)
        {
            selectedTab.DeSelect();
            selectedTab = tab;
        }

        SetView(tab.storeObject);
    }
    #endregion

}
