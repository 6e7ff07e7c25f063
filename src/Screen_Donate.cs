/*
 * Runs a donation screen with six pop-ups. Start looks up the buttons and pop-ups by name,
 * highlights the chosen one and asks the Ouya SDK for the products listed in
 * OuyaGameObject.Singleton.Purchasables. Awake registers this object for SDK callbacks, and the
 * products callback fills m_products, which Update indexes through GetIdInList when the player
 * confirms. A purchase callback swaps the pop-ups for a thank-you or error panel and sets
 * m_ShowingThankYou, which stops further selection and purchase input; back or Escape returns to
 * the main menu at any time.
 */
using UnityEngine;
using System.Collections.Generic;

public class Screen_Donate : MonoBehaviour, OuyaSDK.IMenuAppearingListener, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
    /// <summary>
    /// One buy button per pop-up, filled in Start from objects named DonateBuyButton_01 to
    /// DonateBuyButton_06.
    /// </summary>
    ClickableTK2DSpriteButton[] m_BuyButtons;
    ClickableTK2DSpriteButton m_FinishedButton;

    /// <summary>
    /// Selected pop-up, 0 to 5 in on-screen order; this is not the product index, which GetIdInList
    /// derives from it.
    /// </summary>
    int m_CurrentChosenMenuPoint;

    GameObject[] m_DonationPopUps;
    GameObject m_BuyButtonSprite;

    /// <summary>
    /// Products last returned by the SDK; stays empty until OuyaGetProductsOnSuccess runs, and
    /// while it is empty no purchase is requested.
    /// </summary>
    private List<OuyaSDK.Product> m_products = new List<OuyaSDK.Product>();
    private List<OuyaSDK.Receipt> m_receipts = new List<OuyaSDK.Receipt>();
    
    /// <summary>
    /// Set once a thank-you or error panel is shown; from then on Update ignores selection and
    /// confirm input.
    /// </summary>
    bool m_ShowingThankYou;

    public void Start()
    {
        m_BuyButtons = new ClickableTK2DSpriteButton[6];
        m_DonationPopUps = new GameObject[6];
        for(int i=0;i<6;++i)
        {
            m_BuyButtons[i] = GameObject.Find("DonateBuyButton_0"+(i+1)).GetComponent<ClickableTK2DSpriteButton>();

            m_DonationPopUps[i] = GameObject.Find("DonatePopUp_0"+(i+1));
        }
        m_FinishedButton = GameObject.Find("DonateFinishedButton").GetComponent<ClickableTK2DSpriteButton>();

        m_BuyButtonSprite = GameObject.Find("OUYA_Btn_Confirm");

        // Starts on the third pop-up, which GetIdInList maps to product 5.
        m_CurrentChosenMenuPoint = 2;

        GameManager.Instance.ChangeFontsIfJapanese(false);
        m_ShowingThankYou = false;

        // Draws the starting highlight, so it needs the arrays above filled first.
        UpdateControllerInputGraphics();
        
        // Setup ouya gui
        OuyaSDK.OuyaJava.JavaClearGetProductList();
        foreach (string purchasable in OuyaGameObject.Singleton.Purchasables)
        {
            OuyaSDK.Purchasable product = new OuyaSDK.Purchasable(purchasable);
            OuyaSDK.OuyaJava.JavaAddGetProduct(product);
        }
        
        List<OuyaSDK.Purchasable> productList = new List<OuyaSDK.Purchasable>();
        foreach (string purchasable in OuyaGameObject.Singleton.Purchasables)
        {
            productList.Add(new OuyaSDK.Purchasable(purchasable));
        }
        // The result comes back through OuyaGetProductsOnSuccess or OuyaGetProductsOnFailure
        // rather than being returned here.
        OuyaSDK.requestProductList(productList);       
    }

    public void Update()
    {
        if(!m_ShowingThankYou)
        { 
            bool keyboardOverride = false;
            // When menu controller input is on, UpdateControllerInput handles navigation and
            // reports a confirm press; Return alone also confirms in either case.
            if( GameManager.Instance.UseMenuControllerInput() )
            {
                keyboardOverride = UpdateControllerInput();
            }
    
            if( keyboardOverride || Input.GetKeyDown(KeyCode.Return))
            {
                // Maps the on-screen slot to a product index, for example slot 1 gives product 4;
                // the bounds check skips the request while fewer products than that index have
                // arrived.
                int productIndex = GetIdInList(m_CurrentChosenMenuPoint);
                if( productIndex < m_products.Count )
                {
                    OuyaSDK.requestPurchase( (OuyaSDK.Purchasable) m_products[ productIndex ].getIdentifier() );
                }
            }	
        }
	
        // Sits outside the m_ShowingThankYou check, so the player can also leave from the
        // thank-you or error panel.
        if( InputHelper.Instance.ControllerButtonBack(1) || Input.GetKeyDown(KeyCode.Escape) )
        {
            GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.MAINMENU);
        }		
    }

    /// <summary>
    /// Fixed slot-to-product table: slots 0, 3, 4 and 5 give products 0, 1, 2 and 3, and slots 1
    /// and 2 give 4 and 5; any other value falls back to 0.
    /// </summary>
    int GetIdInList( int menuPoint )
    {
        switch(menuPoint)
        {
            case 0: return 0;
            case 1: return 4;
            case 2: return 5;
            case 3: return 1;
            case 4: return 2;
            case 5: return 3;

            default: return 0;
        }
    }

    /// <summary>
    /// Up and down do nothing; left and right step the selection and redraw the highlight. The
    /// return value is true on accept or Return, whether or not a direction was pressed in the same
    /// frame.
    /// </summary>
    bool UpdateControllerInput()
    {
        if( InputHelper.Instance.ControllerButtonDirUp(0) ||
            Input.GetKeyDown(KeyCode.UpArrow))
        {

        }
        else if( InputHelper.Instance.ControllerButtonDirDown(0) ||
            Input.GetKeyDown(KeyCode.DownArrow))
        {
            
        }
        else if( InputHelper.Instance.ControllerButtonDirLeft(0) ||
            Input.GetKeyDown(KeyCode.LeftArrow))
        {
          	// Clamped to 0..5, so pressing left on slot 0 leaves it at 0 and right on slot 5
          	// leaves it at 5.
          	m_CurrentChosenMenuPoint --;
            if(m_CurrentChosenMenuPoint < 0)
            {
                m_CurrentChosenMenuPoint = 0;
            }
            UpdateControllerInputGraphics();
        }
        else if( InputHelper.Instance.ControllerButtonDirRight(0) ||
            Input.GetKeyDown(KeyCode.RightArrow))
        {
            m_CurrentChosenMenuPoint ++;
            if(m_CurrentChosenMenuPoint > 5)
            {
                m_CurrentChosenMenuPoint = 5;
            }
            UpdateControllerInputGraphics();
        }
		
        if( InputHelper.Instance.ControllerButtonAccept(0) || Input.GetKeyDown(KeyCode.Return))
        {
            return true;
        }		
        return false;
	
    }

    /// <summary>
    /// Enlarges the selected pop-up to full scale, shrinks the rest to 80%, moves the shared
    /// confirm sprite below the selected pop-up and shifts that pop-up's DonateBuy label 16 units
    /// right.
    /// </summary>
    void UpdateControllerInputGraphics()
    {
        for(int i=0;i<6;++i)
        {
            if(i == m_CurrentChosenMenuPoint)
            {
                m_DonationPopUps[i].transform.localScale = new Vector3(1f,1f,1f);
                // The offset is taken from the pop-up's world position, so the sprite follows
                // wherever the selected pop-up sits.
                m_BuyButtonSprite.transform.position = m_DonationPopUps[i].transform.position - new Vector3(48f, 142f, 0.1f);
                
                GameObject.Find("DonateBuy_0"+(i+1)).transform.localPosition = new Vector3(16f, -140.5f, -0.1f);
            }
            else
            {
                m_DonationPopUps[i].transform.localScale = new Vector3(0.8f,0.8f,1f);
                
                GameObject.Find("DonateBuy_0"+(i+1)).transform.localPosition = new Vector3(0f, -140.5f, -0.1f);
            }
        }
    }

    #region Unity methods

    /// <summary>
    /// Registering in Awake puts the listeners in place before Start sends the product request;
    /// OnDestroy unregisters the same six.
    /// </summary>
    private void Awake()
    {
        // Register our Ouya SDK listeners.
        OuyaSDK.registerMenuAppearingListener(this);
        OuyaSDK.registerPauseListener(this);
        OuyaSDK.registerResumeListener(this);
        OuyaSDK.registerGetProductsListener(this);
        OuyaSDK.registerPurchaseListener(this);
        OuyaSDK.registerGetReceiptsListener(this);
    }

    private void OnDestroy()
    {
        // Unregister our Ouya SDK listeners.
        OuyaSDK.unregisterMenuAppearingListener(this);
        OuyaSDK.unregisterPauseListener(this);
        OuyaSDK.unregisterResumeListener(this);
        OuyaSDK.unregisterGetProductsListener(this);
        OuyaSDK.unregisterPurchaseListener(this);
        OuyaSDK.unregisterGetReceiptsListener(this);
    }
    #endregion

    #region SDK callbacks

    /// <summary>
    /// When the Ouya system menu is brought up.
    /// </summary>
    public void OuyaMenuAppearing()
    {
    }

    /// <summary>
    /// When the game...pauses
    /// </summary>
    public void OuyaOnPause()
    {

    }

    /// <summary>
    /// When the game resumes from pause
    /// </summary>
    public void OuyaOnResume()
    {

    }

    public void OuyaGetProductsOnSuccess(List<OuyaSDK.Product> products)
    {
        // Replaces rather than appends, so a repeated answer does not duplicate the entries that
        // Update indexes.
        m_products.Clear();
        foreach (OuyaSDK.Product product in products)
        {
            m_products.Add(product);
        }
    }

    /// <summary>
    /// On failure m_products keeps its previous contents, so with no earlier success a confirm
    /// press never requests a purchase.
    /// </summary>
    public void OuyaGetProductsOnFailure(int errorCode, string errorMessage)
    {
    }

    public void OuyaPurchaseOnSuccess(OuyaSDK.Product product)
    {
        ShowThankYou();
    }

    public void OuyaPurchaseOnFailure(int errorCode, string errorMessage)
    {
        ShowError();
    }

    public void OuyaGetReceiptsOnSuccess(List<OuyaSDK.Receipt> receipts)
    {
        m_receipts.Clear();
        foreach (OuyaSDK.Receipt receipt in receipts)
        {
            m_receipts.Add(receipt);
        }
    }

    public void OuyaGetReceiptsOnFailure(int errorCode, string errorMessage)
    {
        Debug.LogError(string.Format("OuyaGetReceiptsOnFailure: error={0} errorMessage={1}", errorCode, errorMessage));
    }

    #endregion

    /// <summary>
    /// Removes the donation pop-ups and the confirm sprite, moves the thank-you panel to (640, 360)
    /// at z -5, blocks further input and increments a saved donation counter, which starts from 0
    /// because PlayerPrefs.GetInt returns 0 for a missing key.
    /// </summary>
    void ShowThankYou()
    {
        Destroy( GameObject.Find("DonatePopUps") );
        Destroy( m_BuyButtonSprite.gameObject );
        GameObject.Find("ThankYou_PopUp").transform.position = new Vector3(640f, 360f, -5f);

        m_ShowingThankYou = true;
        
        PlayerPrefs.SetInt("SCIFI_MADE_DONATE", PlayerPrefs.GetInt("SCIFI_MADE_DONATE") + 1);
    }

    /// <summary>
    /// Reuses the thank-you panel for errors: rewrites its main text, calls Commit so the text mesh
    /// is rebuilt with the new string, and removes the second text line and the sprite before
    /// moving the panel into view.
    /// </summary>
    void ShowError()
    {
        Destroy( GameObject.Find("DonatePopUps") );
        GameObject.Find("ThankYouText").GetComponent<tk2dTextMesh>().text = "An Error \n occured.";
        GameObject.Find("ThankYouText").GetComponent<tk2dTextMesh>().Commit();
        Destroy( GameObject.Find("ThankYouText02") );
        Destroy( GameObject.Find("ThankYouSprite") );
        GameObject.Find("ThankYou_PopUp").transform.position = new Vector3(640f, 360f, -5f);

        m_ShowingThankYou = true;
    }

    void OnGUI()
    {

    }
}
