/*
 * Runs the in-game store screen. A hub panel opens one of three sub-panels (ammo, upgrades, coin
 * shop), and coins held in GameInformation.InfoControl are spent on ammo packs and four-level
 * upgrades, while coin packs and ad removal go to Google Play in-app billing through GoogleIAB.
 * OnEnable repaints the upgrade strips from the stored counters on every activation, so green
 * blocks and disabled buttons match saved progress; the upgrade methods then advance those same
 * counters and blocks one level at a time. The Deactivate_* flags record which sub-panel is open
 * so StoreBackButton first steps back to the hub and only closes the store from there. The static
 * selection flags set by the coin and NoAds buttons decide which product BuyStoreItems_Button
 * requests.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStore : MonoBehaviour
{
    /// <summary>
    /// Re-enabled by StoreBackButton when the store closes inside the GamePlay or Tutorial scene
    /// and _str is "mb".
    /// </summary>
    public GameObject MenuBoard;
    public GameObject BackGroundObj;

    /// <summary>
    /// Game_Over and Mission_Complete are the other panels StoreBackButton may re-enable on close,
    /// for _str values "go" and "mc".
    /// </summary>
    public GameObject Game_Over;
    public GameObject Mission_Complete;

    /// <summary>
    /// Confirmation panel for a billing item; each coin button and NoAds_Btn fill its image,
    /// description and button label before showing it, and Close_StoreItemPurchase hides it again.
    /// </summary>
    public GameObject PurchaseItems;
    public Image PurchaseItemImage;
    public Text    PurchaseItemText;
    public Text    BuyButtonText;

    /// <summary>
    /// ShopOptions is the hub; Ammo, Upgrades and CoinShop are its sub-panels. After OnEnable or
    /// any of the three *_Btn methods exactly one of these four is active.
    /// </summary>
    public GameObject ShopOptions;
    public GameObject Ammo;
    public GameObject Upgrades;
    public GameObject CoinShop;


    /// <summary>
    /// Swapped into a strip child to mark one bought level; nothing here ever sets a child back to
    /// another sprite.
    /// </summary>
    public Sprite green_Strip_Block;

    /// <summary>
    /// Each upgrade strip needs at least four children carrying an Image, child i standing for
    /// level i+1; GetChild(3) is read at level 4. The Image fields below only cache those children
    /// as they are turned green.
    /// </summary>
    public GameObject Bullet_Upgrade_Strip;
    public Button     BulletButton;
    Image Bullet_Strip_img1;
    Image Bullet_Strip_img2;
    Image Bullet_Strip_img3;
    Image Bullet_Strip_img4;

    /// <summary>
    /// Same four-child layout as the bullet strip; the button is turned off once level 4 is
    /// reached.
    /// </summary>
    public GameObject GuidedMissile_Upgrade_Strip;
    public Button     GuidedMissilesButton;
    Image GuidedMissile_Strip_img1;
    Image GuidedMissile_Strip_img2;
    Image GuidedMissile_Strip_img3;
    Image GuidedMissile_Strip_img4;

    public GameObject AngeledMissile_Upgrade_Strip;
    public Button     AngeledMissilesButton;
    Image AngeledMissile_Strip_img1;
    Image AngeledMissile_Strip_img2;
    Image AngeledMissile_Strip_img3;
    Image AngeledMissile_Strip_img4;

    /// <summary>
    /// Health strip, laid out like the others with four level blocks.
    /// </summary>
    public GameObject Health_Upgrade_Strip;
    public Button     HealthButton; 
    Image Health_Strip_img1;
    Image Health_Strip_img2;
    Image Health_Strip_img3;
    Image Health_Strip_img4;

    public GameObject Armor_Upgrade_Strip;
    public Button     ArmorButton;
    Image Armor_Strip_img1;
    Image Armor_Strip_img2;
    Image Armor_Strip_img3;
    Image Armor_Strip_img4;

    public Button NoAdsButton;

    public Sprite NoadsImage;
    public Sprite CoinPileImage;
    public Sprite CoinBunchImage;
    public Sprite CoinStackImage;
    public Sprite CoinMountainImage;

    /// <summary>
    /// Which sub-panel is open: each is set by its own *_Btn method and cleared by StoreBackButton.
    /// All three false means the hub is showing and the next Back closes the store.
    /// </summary>
    bool Deactivate_Ammo;
    bool Deactivate_Upgrades;
    bool Deactivate_CoinShop;

    /// <summary>
    /// Latched by the first NoAds_Btn call; OnEnable does not clear it, so it stays set while this
    /// component instance lives, across closing and reopening the store.
    /// </summary>
    bool NoAds_Btn_Deactivate;
    /// <summary>
    /// Static selection flags shared with any other code that reads them. Each selection method
    /// sets one flag true and the other four false, and BuyStoreItems_Button reads them in the
    /// order pile, bunch, stack, mountain, NoAds, taking the first true one.
    /// </summary>
    public static bool NoAds = false;

    public static bool CoinPile;
    public static bool CoinBunch;
    public static bool CoinStack;
    public static bool CoinMountain;

    /// <summary>
    /// Static, so it can be set before the store is shown; StoreBackButton compares it with "mc",
    /// "go" and "mb" to choose which panel to re-enable, and any other value re-enables none of
    /// them.
    /// </summary>
    public static string _str;

    /// <summary>
    /// Dialog driven by an Animator: each upgrade method fills Updated_Image and Congrats_Massage,
    /// then sets the "enter" bool; Congrats_Close_Btn clears it.
    /// </summary>
    public GameObject CongratulationDialog;
    public Image Updated_Image;
    public Text Congrats_Massage;

    /// <summary>
    /// Inspector-assigned sprite and message per upgrade kind, copied into the congratulation
    /// dialog by the matching upgrade method.
    /// </summary>
    public Sprite Bullets_Updated_Img;
    public Sprite Guided_Missiles_Updated_Img;
    public Sprite Simple_Missiles_Updated_Img;
    public Sprite RemoveAds_Updated_Img;
    public Sprite HeliHealth_Updated_Img;
    public Sprite HeliArmor_Updated_Img;

    public string Bullets_Updated_Massage;
    public string Guided_Missiles_Updated_Massage;
    public string Simple_Missiles_Updated_Massage;
    public string RemoveAds_Updated_Massage;
    public string HeliHealth_Updated_Massage;
    public string HeliArmor_Updated_Massage;

    /// <summary>
    /// Must be assigned in the inspector, since every menu, buy and upgrade method calls LogEvent
    /// on it before doing anything else.
    /// </summary>
    public GoogleAnalyticsV3 googleAnalytics;

    /// <summary>
    /// Added to Heli_Bullet_Damage once per bullet upgrade level; with the default 1.9 the four
    /// levels add 7.6 in total. A value saved on the component in the inspector replaces this
    /// default.
    /// </summary>
    public float BulletDmgIncOnUpgrade = 1.9f;

    /// <summary>
    /// Unity calls this on every activation of the store object, so billing setup, the hub reset
    /// and the strip repaint all happen again each time the store opens.
    /// </summary>
    void OnEnable()
    {
        #region "InAppPurchase Auth"
        // GoogleIAB.init receives the license key before the inventory query and before any
        // purchase request made later by BuyStoreItems_Button.
        var key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
        GoogleIAB.init(key);

        // Product ids queried from the store; each id passed to purchaseProduct in
        // BuyStoreItems_Button is in this list.
        var skus = new string[] {"android.test.purchased","hr.coins.bunch","hr.coins.mountain","hr.coins.pile","hr.coins.stack","hr.noads" };
        GoogleIAB.queryInventory(skus);

        #endregion

        // Always start on the hub, so reopening the store never resumes inside a sub-panel; the
        // flags below must agree with this, or StoreBackButton would hide the wrong panel.
        ShopOptions.SetActive(true);
        Ammo.SetActive(false);
        Upgrades.SetActive(false);
        CoinShop.SetActive(false);

        Deactivate_Ammo = false;
        Deactivate_Upgrades = false;
        Deactivate_CoinShop = false;

        // The counters live on GameInformation.InfoControl and so outlast this component. Each
        // threshold greens one more child: a counter of 2 greens children 0 and 1 and leaves the
        // button usable, while 4 or more greens all four and disables it.
        if (GameInformation.InfoControl.counter_Bullest_Strip > 0)
        {
            Bullet_Strip_img1 = Bullet_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
            Bullet_Strip_img1.sprite = green_Strip_Block;            
        }
        if (GameInformation.InfoControl.counter_Bullest_Strip > 1)
        {
            Bullet_Strip_img2 = Bullet_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
            Bullet_Strip_img2.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_Bullest_Strip > 2)
        {
            Bullet_Strip_img3 = Bullet_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
            Bullet_Strip_img3.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_Bullest_Strip > 3)
        {
            Bullet_Strip_img4 = Bullet_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
            Bullet_Strip_img4.sprite = green_Strip_Block;
            // The cap is kept by the button itself: Bullet_Btn checks only coins, so turning the
            // button off here is what stops a fifth purchase after the store reopens.
            BulletButton.interactable = false;
        }


        // Same thresholds for the guided missile strip, read from its own counter.
        if (GameInformation.InfoControl.counter_GuidedMissile_Strip > 0)
        {
            GuidedMissile_Strip_img1 = GuidedMissile_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
            GuidedMissile_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_GuidedMissile_Strip > 1)
        {
            GuidedMissile_Strip_img2 = GuidedMissile_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
            GuidedMissile_Strip_img2.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_GuidedMissile_Strip > 2)
        {
            GuidedMissile_Strip_img3 = GuidedMissile_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
            GuidedMissile_Strip_img3.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_GuidedMissile_Strip > 3)
        {
            GuidedMissile_Strip_img4 = GuidedMissile_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
            GuidedMissile_Strip_img4.sprite = green_Strip_Block;
            GuidedMissilesButton.interactable = false;
        }

        // Same thresholds for the angled missile strip.
        if (GameInformation.InfoControl.counter_AngeledMissile_Strip > 0)
        {
            AngeledMissile_Strip_img1 = AngeledMissile_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
            AngeledMissile_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_AngeledMissile_Strip > 1)
        {
            AngeledMissile_Strip_img2 = AngeledMissile_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
            AngeledMissile_Strip_img2.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_AngeledMissile_Strip > 2)
        {
            AngeledMissile_Strip_img3 = AngeledMissile_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
            AngeledMissile_Strip_img3.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_AngeledMissile_Strip > 3)
        {
            AngeledMissile_Strip_img4 = AngeledMissile_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
            AngeledMissile_Strip_img4.sprite = green_Strip_Block;
            AngeledMissilesButton.interactable = false;
        }


        // Same four thresholds for the health strip; the counter decides how many children turn
        // green.
        if (GameInformation.InfoControl.counter_Helihealth_Strip > 0)
        {
            Health_Strip_img1 = Health_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
            Health_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_Helihealth_Strip > 1)
        {
            Health_Strip_img1 = Health_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
            Health_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_Helihealth_Strip > 2)
        {
            Health_Strip_img1 = Health_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
            Health_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_Helihealth_Strip > 3)
        {
            Health_Strip_img1 = Health_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
            Health_Strip_img1.sprite = green_Strip_Block;
            HealthButton.interactable = false;
        }

        // Same thresholds for the armor strip; at 4 or more the armor button is disabled.
        if (GameInformation.InfoControl.counter_HeliArmor_Strip > 0)
        {
            Armor_Strip_img1 = Armor_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
            Armor_Strip_img1.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_HeliArmor_Strip > 1)
        {
            Armor_Strip_img2 = Armor_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
            Armor_Strip_img2.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_HeliArmor_Strip > 2)
        {
            Armor_Strip_img3 = Armor_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
            Armor_Strip_img3.sprite = green_Strip_Block;
        }
        if (GameInformation.InfoControl.counter_HeliArmor_Strip > 3)
        {
            Armor_Strip_img4 = Armor_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
            Armor_Strip_img4.sprite = green_Strip_Block;
            ArmorButton.interactable = false;
        }
    }

    //---------------------Ammunation-------------------------------//
   
    public void Ammo_Btn()
    {
        // Opens the ammo sub-panel. Setting only Deactivate_Ammo makes the next Back return to the
        // hub instead of closing the store.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Showing Ammonation Options"));
        Deactivate_Ammo = true;
        Deactivate_Upgrades = false;
        Deactivate_CoinShop = false;

        ShopOptions.SetActive(false);
        Ammo.SetActive(true);
        Upgrades.SetActive(false);
        CoinShop.SetActive(false);
    }

    public void Upgrades_Btn()
    {
        // Opens the upgrade list, with the same flag rule as Ammo_Btn.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Showing Upgrades List"));
        Deactivate_Ammo = false;
        Deactivate_Upgrades = true;
        Deactivate_CoinShop = false;

        ShopOptions.SetActive(false);
        Ammo.SetActive(false);
        Upgrades.SetActive(true);
        CoinShop.SetActive(false);
    }

    public void CoinShop_Btn()
    {
        // Opens the coin shop sub-panel, with the same flag rule as Ammo_Btn.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("CoinShop Button").SetEventAction("Showing CoinShop Option"));
        Deactivate_Ammo = false;
        Deactivate_Upgrades = false;
        Deactivate_CoinShop = true;
        
        ShopOptions.SetActive(false);
        Ammo.SetActive(false);
        Upgrades.SetActive(false);
        CoinShop.SetActive(true);
    }


    public void buy_Guided_Missiles()
    {
        // Price 1000 for 20 guided missiles. The test is > 999, so with exactly 1000 coins the
        // purchase succeeds and leaves 0, while 999 coins fails.
        if (GameInformation.InfoControl.CoinCount >999)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Buy Guided Missiles"));
            GameInformation.InfoControl.Missile_Count += 20;
            GameInformation.InfoControl.CoinCount -= 1000;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Not Buying Guided Missiles due to insufficient coins"));
            // On failure nothing is charged or added; only the shared insufficient-coins flag on
            // UI_Exit is raised.
            UI_Exit.coins_error = true;
        }     
    }

    public void buy_Angeled_Missiles()
    {
        // Price 500 for 20 of Missile2_Count: 500 coins pass the > 499 test and leave 0, while 499
        // fails.
        if (GameInformation.InfoControl.CoinCount > 499)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Buy Angeled Missiles"));
            GameInformation.InfoControl.Missile2_Count += 20;
            GameInformation.InfoControl.CoinCount -= 500;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Not Buying Angeled Missiles due to insufficient coins"));
            UI_Exit.coins_error = true;
        }
    }

    public void buy_DropBombs()
    {
        // Price 5000 for 20 of Missile3_Count, logged as drop bombs; the > 4999 test lets exactly
        // 5000 coins through.
        if (GameInformation.InfoControl.CoinCount > 4999)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Buy Drop Bombs"));
            GameInformation.InfoControl.Missile3_Count += 20;
            GameInformation.InfoControl.CoinCount -= 5000;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Ammo Button").SetEventAction("Not Buying DropBombs due to insufficient coins"));
            UI_Exit.coins_error = true;
        }
    }

    //-------------------------Upgrades--------------------------//

    public void Bullet_Btn()
    {
        // Bullet upgrade for 500 coins. In order: log, fill and open the congratulation dialog,
        // advance the counter, green that level's block and add damage, then deduct coins.
        // Starting from counter 2 with 600 coins, the counter becomes 3, child 2 turns green,
        // damage rises by BulletDmgIncOnUpgrade, and 100 coins remain.
        if (GameInformation.InfoControl.CoinCount >499)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Upgrated Bullets Damage"));
            Updated_Image.sprite = Bullets_Updated_Img;
            // SetNativeSize resizes the Image to the new sprite's own pixel size, since the
            // upgrade sprites can differ in size.
            Updated_Image.SetNativeSize();
            Congrats_Massage.text = Bullets_Updated_Massage;
            // The "enter" bool drives the dialog's Animator; it stays true until
            // Congrats_Close_Btn clears it.
            CongratulationDialog.GetComponent<Animator>().SetBool("enter" ,true);

            // Incremented before the branches so the new value picks the block: level n greens
            // child n-1.
            GameInformation.InfoControl.counter_Bullest_Strip += 1;

            if (GameInformation.InfoControl.counter_Bullest_Strip == 1)
            {
                Bullet_Strip_img1 = Bullet_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
                Bullet_Strip_img1.sprite = green_Strip_Block;

                // Every level adds the same amount, so after k levels damage has grown by k times
                // BulletDmgIncOnUpgrade.
                GameInformation.InfoControl.Heli_Bullet_Damage += BulletDmgIncOnUpgrade;
            }
            else if (GameInformation.InfoControl.counter_Bullest_Strip == 2)
            {
                Bullet_Strip_img2 = Bullet_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
                Bullet_Strip_img2.sprite = green_Strip_Block;

                GameInformation.InfoControl.Heli_Bullet_Damage += BulletDmgIncOnUpgrade;
            }
            else if (GameInformation.InfoControl.counter_Bullest_Strip == 3)
            {
                Bullet_Strip_img3 = Bullet_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
                Bullet_Strip_img3.sprite = green_Strip_Block;
                GameInformation.InfoControl.Heli_Bullet_Damage += BulletDmgIncOnUpgrade;
            }
            else if (GameInformation.InfoControl.counter_Bullest_Strip == 4)
            {
                Bullet_Strip_img4 = Bullet_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
                Bullet_Strip_img4.sprite = green_Strip_Block;
                GameInformation.InfoControl.Heli_Bullet_Damage += BulletDmgIncOnUpgrade;

                // Level 4 turns the button off at once; OnEnable reapplies this on later openings
                // from the saved counter.
                BulletButton.interactable = false;
            }

            // Deducted only on the success path, after the stats and blocks change; the earlier >
            // 499 test keeps the count from going below zero.
            GameInformation.InfoControl.CoinCount -= 500;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Not Upgrading Bullets Damage due to Insufficient Coins"));
            UI_Exit.coins_error = true;
        }
        
    }

    public void Guided_Missile_Btn()
    {
        // Guided missile upgrade for 1000 coins, following the same order as Bullet_Btn; each
        // level adds 10 to Heli_Missile_Damage, so all four add 40.
        if (GameInformation.InfoControl.CoinCount > 999)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Upgrated Guided Missile Damage"));
            Updated_Image.sprite = Guided_Missiles_Updated_Img;
            Updated_Image.SetNativeSize();
            Congrats_Massage.text = Guided_Missiles_Updated_Massage;
            CongratulationDialog.GetComponent<Animator>().SetBool("enter", true);

            // The new counter value selects which of the four blocks turns green.
            GameInformation.InfoControl.counter_GuidedMissile_Strip += 1;

            if (GameInformation.InfoControl.counter_GuidedMissile_Strip == 1)
            {
                    GuidedMissile_Strip_img1 = GuidedMissile_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
                    GuidedMissile_Strip_img1.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile_Damage += 10;
               
            }
            else if (GameInformation.InfoControl.counter_GuidedMissile_Strip == 2)
            {
                    GuidedMissile_Strip_img2 = GuidedMissile_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
                    GuidedMissile_Strip_img2.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile_Damage += 10;
            }
            else if (GameInformation.InfoControl.counter_GuidedMissile_Strip == 3)
            {
                    GuidedMissile_Strip_img3 = GuidedMissile_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
                    GuidedMissile_Strip_img3.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile_Damage += 10;
            }
            else if (GameInformation.InfoControl.counter_GuidedMissile_Strip == 4)
            {
                    GuidedMissile_Strip_img4 = GuidedMissile_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
                    GuidedMissile_Strip_img4.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile_Damage += 10;

                    // Fourth level reached: the button is disabled so the strip cannot advance
                    // past its last block.
                    GuidedMissilesButton.interactable = false;
            }

            GameInformation.InfoControl.CoinCount -= 1000;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Not Upgrating Guided Missile Damage, due to Insufficent Coins"));
            UI_Exit.coins_error = true;
        }
    }

    public void Angeled_Missile_Btn()
    {
        // Angled missile upgrade for 500 coins; each level adds 5 to Heli_Missile2_Damage, so all
        // four add 20.
        if (GameInformation.InfoControl.CoinCount >499)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Upgrated Angeled Missile Damage"));
            Updated_Image.sprite = Simple_Missiles_Updated_Img;
            Updated_Image.SetNativeSize();
            Congrats_Massage.text = Simple_Missiles_Updated_Massage;
            CongratulationDialog.GetComponent<Animator>().SetBool("enter", true);

            // As in the other upgrades, the incremented value chooses the block and the damage
            // step.
            GameInformation.InfoControl.counter_AngeledMissile_Strip += 1;

                if (GameInformation.InfoControl.counter_AngeledMissile_Strip == 1)
                {
                    AngeledMissile_Strip_img1 = AngeledMissile_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
                    AngeledMissile_Strip_img1.sprite = green_Strip_Block;
                    
                    GameInformation.InfoControl.Heli_Missile2_Damage += 5;
                }
                else if (GameInformation.InfoControl.counter_AngeledMissile_Strip == 2)
                {
                    AngeledMissile_Strip_img2 = AngeledMissile_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
                    AngeledMissile_Strip_img2.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile2_Damage += 5;
                }
                else if (GameInformation.InfoControl.counter_AngeledMissile_Strip == 3)
                {
                    AngeledMissile_Strip_img3 = AngeledMissile_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
                    AngeledMissile_Strip_img3.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile2_Damage += 5;
                }
                else if (GameInformation.InfoControl.counter_AngeledMissile_Strip == 4)
                {
                    AngeledMissile_Strip_img4 = AngeledMissile_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
                    AngeledMissile_Strip_img4.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Missile2_Damage += 5;

                    // Disabling at level 4 matches what OnEnable does for a counter above 3.
                    AngeledMissilesButton.interactable = false;
                }

            GameInformation.InfoControl.CoinCount -= 500;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Not Upgrating Angeled Missile Damage, due to Insufficient Coins"));
            UI_Exit.coins_error = true;
        }
    }

    //-------------------Player Health------------------------------//

    public void Heli_Health()
    {
        // Health upgrade for 1000 coins; each level adds 25 to Heli_Health, so four levels add
        // 100.
        if(GameInformation.InfoControl.CoinCount >999)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Upgrated Helicopter Health"));
            Updated_Image.sprite = HeliHealth_Updated_Img;
            Updated_Image.SetNativeSize();
            Congrats_Massage.text = HeliHealth_Updated_Massage;
            CongratulationDialog.GetComponent<Animator>().SetBool("enter", true);

            GameInformation.InfoControl.counter_Helihealth_Strip += 1;

            if (GameInformation.InfoControl.counter_Helihealth_Strip == 1)
            {
                    Health_Strip_img1 = Health_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
                    Health_Strip_img1.sprite = green_Strip_Block;
                    

                    GameInformation.InfoControl.Heli_Health += 25f;
                    // The static heli_health_active flag on HeliHeath_Controller is set at every
                    // level, not just the first.
                    HeliHeath_Controller.heli_health_active = true;
                
            }
            else if (GameInformation.InfoControl.counter_Helihealth_Strip == 2)
            {
                    Health_Strip_img2 = Health_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
                    Health_Strip_img2.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Health += 25f;
                    HeliHeath_Controller.heli_health_active = true;
            }
            else if (GameInformation.InfoControl.counter_Helihealth_Strip == 3)
            {
                    Health_Strip_img3 = Health_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
                    Health_Strip_img3.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Health += 25f;
                    HeliHeath_Controller.heli_health_active = true;
            }
            else if (GameInformation.InfoControl.counter_Helihealth_Strip == 4)
            {
                    Health_Strip_img4 = Health_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
                    Health_Strip_img4.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Health += 25f;
                    HeliHeath_Controller.heli_health_active = true;

                    // Final health level: the button is disabled here and again by OnEnable on
                    // later openings.
                    HealthButton.interactable = false;
            }

            // Same 1000 the > 999 test allows, so exactly 1000 coins leaves 0.
            GameInformation.InfoControl.CoinCount -= 1000;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Not Upgrating Helicopter Health , due to insufficient coins"));
            UI_Exit.coins_error = true;
        }
    }

    public void Heli_Armor()
    {
        // Armor upgrade for 2500 coins; each level adds 25 to Heli_Armor and sets
        // HeliHeath_Controller.heli_armor_active, and four levels add 100.
        if(GameInformation.InfoControl.CoinCount >2499)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Upgrated Helicopter Armor"));
            Updated_Image.sprite = HeliArmor_Updated_Img;
            Updated_Image.SetNativeSize();
            Congrats_Massage.text = HeliArmor_Updated_Massage;
            CongratulationDialog.GetComponent<Animator>().SetBool("enter", true);

            // The counter advances before the branch, so level n greens child n-1 as in the other
            // upgrades.
            GameInformation.InfoControl.counter_HeliArmor_Strip += 1;

            if (GameInformation.InfoControl.counter_HeliArmor_Strip == 1)
            {
                    Armor_Strip_img1 = Armor_Upgrade_Strip.transform.GetChild(0).GetComponent<Image>();
                    Armor_Strip_img1.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Armor += 25f;
                    HeliHeath_Controller.heli_armor_active = true;
            }
            else if (GameInformation.InfoControl.counter_HeliArmor_Strip == 2)
            {
                    Armor_Strip_img2 = Armor_Upgrade_Strip.transform.GetChild(1).GetComponent<Image>();
                    Armor_Strip_img2.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Armor += 25f;
                    HeliHeath_Controller.heli_armor_active = true;
            }
            else if (GameInformation.InfoControl.counter_HeliArmor_Strip == 3)
            {
                    Armor_Strip_img3 = Armor_Upgrade_Strip.transform.GetChild(2).GetComponent<Image>();
                    Armor_Strip_img3.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Armor += 25f;
                    HeliHeath_Controller.heli_armor_active = true;
            }
            else if (GameInformation.InfoControl.counter_HeliArmor_Strip == 4)
            {
                    Armor_Strip_img4 = Armor_Upgrade_Strip.transform.GetChild(3).GetComponent<Image>();
                    Armor_Strip_img4.sprite = green_Strip_Block;

                    GameInformation.InfoControl.Heli_Armor += 25f;
                    HeliHeath_Controller.heli_armor_active = true;

                    // Last armor level: the armor button is disabled.
                    ArmorButton.interactable = false;
            }

            // Matches the > 2499 test, so exactly 2500 coins pass and leave 0.
            GameInformation.InfoControl.CoinCount -= 2500;

        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Not Upgrated Helicopter Armor, due to Insufficient Coins"));
            UI_Exit.coins_error = true;
        }
    }

    //---------------Remove Ads-------------------//

    public void NoAds_Btn()
    {        
        // Only the first call on this instance opens the dialog; later calls skip the whole block
        // because the latch below is never cleared here.
        if (!NoAds_Btn_Deactivate)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Showing Remove Ads Dialog"));
                // Selecting NoAds clears the four coin flags, so BuyStoreItems_Button falls
                // through to its NoAds branch.
                NoAds         = true;
                CoinPile      = false;
                CoinBunch     = false;
                CoinStack     = false;
                CoinMountain  = false;

                PurchaseItems.SetActive(true);
                PurchaseItemImage.sprite = NoadsImage;
                PurchaseItemImage.SetNativeSize();

                // The confirm button reads REMOVE for this item instead of the BUY label the coin
                // buttons use.
                BuyButtonText.text = "REMOVE";

                PurchaseItemText.text = "Remove all Advertisement";

                // Latch set last, after the dialog is filled, so the first call always shows it.
                NoAds_Btn_Deactivate = true;
        }
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Upgrades Button").SetEventAction("Alrady Purchased Remove Ads"));
    }

    //---------------CoinStore-------------------//


    public void Coin_Pile_Button()
    {
        // Makes the pile the only selected item, then shows the confirmation panel with its sprite
        // and text; nothing is bought until BuyStoreItems_Button runs.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Coin Pile Button").SetEventAction("Showing Coin Pile purchase Dialog"));
        CoinPile        = true;
        CoinBunch       = false;
        CoinStack       = false;
        CoinMountain    = false;
        NoAds = false;

        PurchaseItems.SetActive(true);
        PurchaseItemImage.sprite = CoinPileImage;
        PurchaseItemImage.SetNativeSize();
        BuyButtonText.text = "BUY";
        PurchaseItemText.text = "Pile of Coins Selected";
    }

    public void Coin_Bunch_Button()
    {
        // Selects the bunch exclusively, in the same way as Coin_Pile_Button.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Coin Bunch Button").SetEventAction("Showing Coin Bunch purchase Dialog"));
        CoinPile        = false;
        CoinBunch       = true;
        CoinStack       = false;
        CoinMountain    = false;
        NoAds = false;

        PurchaseItems.SetActive(true);
        PurchaseItemImage.sprite = CoinBunchImage;
        PurchaseItemImage.SetNativeSize();
        BuyButtonText.text = "BUY";
        PurchaseItemText.text = "Bunch of Coins Selected";
    }

    public void Coin_Stack_Button()
    {
        // Selects the stack exclusively and shows its confirmation panel.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Coin Stack Button").SetEventAction("Showing Stack Bunch purchase Dialog"));
        CoinPile        = false;
        CoinBunch       = false;
        CoinStack       = true;
        CoinMountain    = false;
        NoAds = false;

        PurchaseItems.SetActive(true);
        PurchaseItemImage.sprite = CoinStackImage;
        PurchaseItemImage.SetNativeSize();
        BuyButtonText.text = "BUY";
        PurchaseItemText.text = "Stack of Coins Selected";
    }

    public void Coin_Mountain_Button()
    {
        // Selects the mountain exclusively and shows its confirmation panel.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Coin Mountain Button").SetEventAction("Showing Mountain Bunch purchase Dialog"));
        CoinPile        = false;
        CoinBunch       = false;
        CoinStack       = false;
        CoinMountain    = true;
        NoAds = false;

        PurchaseItems.SetActive(true);
        PurchaseItemImage.sprite = CoinMountainImage;
        PurchaseItemImage.SetNativeSize();
        BuyButtonText.text = "BUY";
        PurchaseItemText.text = "Mountain of Coins Selected";
    }

    public void BuyStoreItems_Button()
    {
        // The first true selection flag wins; with none set the method does nothing at all. Every
        // branch needs a Play Games sign-in: when signed in it asks GoogleIAB for that product id,
        // otherwise it only starts authentication, and the player has to press buy again once
        // signed in.
        if (CoinPile)
        {
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Purchasing Coin Pile"));
            if (PlayGameServices.isSignedIn())
            {
                // Coins are not added here; this only starts the billing flow for the id.
                GoogleIAB.purchaseProduct("hr.coins.pile");
            }
            else {
                PlayGameServices.authenticate();
            }

        }
        else if (CoinBunch)
        {

            // Coin bunch branch, with the same sign-in check as the pile branch.
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Purchasing Coin Bunch"));
            if (PlayGameServices.isSignedIn())
            {
                GoogleIAB.purchaseProduct("hr.coins.bunch");
            }
            else {
                PlayGameServices.authenticate();
            }

        }
        else if (CoinStack)
        {
            // Coin stack branch; the sign-in check is the same.
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Purchasing Coin Stack"));
            if (PlayGameServices.isSignedIn())
            {
                GoogleIAB.purchaseProduct("hr.coins.stack");
            }
            else {
                PlayGameServices.authenticate();
            }

        }
        else if (CoinMountain)
        {
            // Coin mountain branch; the sign-in check is the same.
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Purchasing Coin Mountain"));
            if (PlayGameServices.isSignedIn())
            {
                GoogleIAB.purchaseProduct("hr.coins.mountain");
            }
            else {
                PlayGameServices.authenticate();
            }

        }
        else if (NoAds)
        {
            // Reached only when no coin flag is set and NoAds was chosen through NoAds_Btn.
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Purchasing Remove Ads"));
            if (PlayGameServices.isSignedIn())
            {
                GoogleIAB.purchaseProduct("hr.noads");
            }
            else {
                PlayGameServices.authenticate();
            }       
    }

    }

    public void StoreBackButton()
    {
        // Back works in two levels. If a sub-panel is open, only that panel is hidden and the hub
        // is shown again, since the other two are already inactive. With no sub-panel open, the
        // store itself closes.
        if (Deactivate_Ammo)
        {
            ShopOptions.SetActive(true);
            Ammo.SetActive(false);
            Deactivate_Ammo = false;
        }
        else if (Deactivate_Upgrades)
        {
            ShopOptions.SetActive(true);
            Upgrades.SetActive(false);
            Deactivate_Upgrades = false;
        }
        else if (Deactivate_CoinShop)
        {
            ShopOptions.SetActive(true);
            CoinShop.SetActive(false);

            Deactivate_CoinShop = false;
        }
        else
        {
            // Application.loadedLevelName gives the active scene's name; only in the GamePlay or
            // Tutorial scene is a panel re-enabled, chosen by _str.
            if(Application.loadedLevelName == "GamePlay" || Application.loadedLevelName == "Tutorial")
            {
                if(_str == "mc")
                {                   
                    Mission_Complete.SetActive(true);
                }
                else if (_str == "go")
                {
                    Game_Over.SetActive(true);
                }
                else if( _str == "mb")
                {
                    MenuBoard.SetActive(true);
                }
            }

            // When GameInformation.InfoControl.TutorShown is set, the static Tutors.t_6 flag is
            // cleared on close.
            if (GameInformation.InfoControl.TutorShown)
            {
                Tutors.t_6 = false;
            }

            // Deactivating the store object means the next activation runs OnEnable again, which
            // resets to the hub.
            this.gameObject.SetActive(false);
        }
        
    }

    public void Close_StoreItemPurchase()
    {
        // Hides the confirmation panel but leaves the selection flags as they were, so the last
        // chosen item stays selected.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Buy Store Items Button").SetEventAction("Cancel Purchasing . . ."));

        PurchaseItems.SetActive(false);
    }

    public void Congrats_Close_Btn()
    {
        // Clears both Animator bools; this class never sets "stars" true, it only resets it here
        // along with "enter".
        CongratulationDialog.GetComponent<Animator>().SetBool("stars", false);

        CongratulationDialog.GetComponent<Animator>().SetBool("enter", false);
    }

}
