/*
 * Drives a menu screen by reacting to clicks and hovers on many scene objects that each carry this
 * same component, deciding what to do from the object's name. Navigation buttons show one section
 * at a time by toggling panels, tinting the chosen button white and the rest grey, and recording
 * the choice in the static activebutton that every instance shares. The play button switches
 * between a waiting state and the menu through the Ready and Matching animator bools. Body-part
 * sprites filter the inventory through InventorySystemScript and keep the current category in
 * TextSort. The hover handlers add fixed color amounts and later subtract them, so each enter must
 * be matched by its exit for colors to return to their base values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Object = System.Object;
using Random = UnityEngine.Random;

/// <summary>
/// One instance sits on each clickable object. Each instance needs the references that its own
/// name's case touches, and an unassigned one throws when that case runs.
/// </summary>
public class PlayOn : MonoBehaviour
{
    /// <summary>
    /// Holds the play button's state in its Ready and Matching bools. Only Ready changes here, and
    /// every write in this class sets Matching to false.
    /// </summary>
    public Animator PLAYBUTTONANIM;
    /// <summary>
    /// Receives Play when the statistics section opens and Stop when that section is left.
    /// </summary>
    public Animator StatisticPanelAnim;
    public bool ReadyButtonBool;
    /// <summary>
    /// Holds the category last chosen from a body-part sprite. The sprite cases compare against it
    /// to decide whether a repeated click closes the filter, and they overwrite it after either
    /// branch.
    /// </summary>
    public Text TextSort;
    public GameObject GamePanel;
    public GameObject PlayButton;
    public GameObject CasePanel;
    public GameObject CasePanelAll;
    public GameObject HomeButton;
    public GameObject InventoryButton;
    public GameObject RewardsButton;
    public GameObject StatisticsButton;
    public GameObject BattlePointsPanel;
    public GameObject DollarsPanel;
    /// <summary>
    /// The filter panel. Its active state, together with TextSort, decides whether a sprite click
    /// opens or closes the filter.
    /// </summary>
    public GameObject Sortingpanel;
    public GameObject ExitSort;
    public GameObject PanelStarting;
    public GameObject inventorypanel;
    /// <summary>
    /// First of the nine body-part sprites. Their resting alpha is 70, the click cases write 130 to
    /// allow for the hover bonus, and the chosen category is tinted orange.
    /// </summary>
    public GameObject headsprite;
    public GameObject eyessprite;
    public GameObject masksprite;
    public GameObject torsosprite;
    public GameObject outersprite;
    public GameObject handssprite;
    public GameObject beltsprite;
    public GameObject legssprite;
    public GameObject feetsprite;
    public GameObject StatisticsPanel;
    /// <summary>
    /// Active only while the inventory is the current section. Its InventorySystemScript is looked
    /// up again on each use.
    /// </summary>
    public GameObject ItemScriptSystem;
    public GameObject CaseSortingPanel;
    public GameObject ItemSortingPanel;
    public GameObject RewardsPanel;
    public GameObject SettingsButton;
    public GameObject SettingsPanel;
    public GameObject HowToPlay;
    public GameObject HowToPlayPanel;
    public GameObject ShopButton;
    public GameObject ShopPanel;
    /// <summary>
    /// Receives the filter calls sorting_item and all_item_vision. The coroutine start and stop
    /// calls go instead through the component fetched from ItemScriptSystem.
    /// </summary>
    public InventorySystemScript ItemScript;
    public GameObject RECEIVED;
    public GameObject RECEIVEDbonus;
    /// <summary>
    /// Records which section is current and is shared by all instances because it is static: 0
    /// after Start or a play-button click, 1 home, 2 inventory, 3 rewards, 4 statistics, 5
    /// settings. Click handlers read it to close the section being left, and hover handlers read it
    /// to leave the current button's white tint alone.
    /// </summary>
    public static byte activebutton = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Grey (170) is the idle tint, and the hover handlers lift it by 85 to reach full white.
        // Every instance runs Start, so each one resets activebutton to 0 and re-applies these
        // tints.
        InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
        HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
        RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
        StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
        activebutton = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Unity calls this when the mouse is pressed and then released over this object's collider.
    /// Behavior comes only from the object's name, and a name that matches no case does nothing
    /// because the switch has no default.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        switch (this.gameObject.name)
        {
            case "PlayButton":

            // Ready true with Matching false is the waiting state that the else branch sets, and
            // clicking again in that state cancels it. Any other combination, including the first
            // click when Ready is false, enters the waiting state.
            if (PLAYBUTTONANIM.GetBool("Ready") == true && PLAYBUTTONANIM.GetBool("Matching") == false)
            {
PLAYBUTTONANIM.SetBool("Ready", false);
            PLAYBUTTONANIM.SetBool("Matching", false);
            // Cancel branch: returns to a menu with the case panel and currency panels showing,
            // and with the sections, reward notices and filter panels closed.
            CasePanel.SetActive(true);
            BattlePointsPanel.SetActive(true);
            DollarsPanel.SetActive(true);
            PanelStarting.SetActive(false);
            CaseSortingPanel.SetActive(false);
            ItemSortingPanel.SetActive(false);
            SettingsPanel.SetActive(false);
            RewardsPanel.SetActive(false);
            RECEIVED.SetActive(false);
            RECEIVEDbonus.SetActive(false);
            HowToPlay.SetActive(true);
            HowToPlayPanel.SetActive(false);
            ShopButton.SetActive(true);
            ShopPanel.SetActive(false);
            // Stops the inventory collider routine in case the inventory was the section the
            // player left.
            ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
            // Closing statistics takes two steps: the panel is hidden and its animator gets Stop,
            // mirroring the Play bool that is set when the section opens.
            if (activebutton == 4)
            {
                StatisticsPanel.SetActive(false);
                StatisticPanelAnim.SetBool("Stop", true);

            }

            // Leaving the inventory undoes the opening steps of the InventoryButton case and plays
            // the close animation on CasePanel.
            if (activebutton == 2)
            {
                CaseSortingPanel.SetActive(false);
                ItemSortingPanel.SetActive(false);
                inventorypanel.SetActive(false);
                ItemScriptSystem.SetActive(false);
                CasePanel.GetComponent<Animator>().SetBool("CloseInvent", true);
            }

            // With activebutton set to 0 no button counts as current, so all five go grey and all
            // respond to hover.
            SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
            InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
            HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
            RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
            StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
            activebutton = 0;
            // Sets the StartGame component's second and milisecond fields to 5 and 0, so they hold
            // those values while PanelStarting is hidden until the next entry into the waiting
            // state.
            PanelStarting.GetComponent<StartGame>().second = 5;
            PanelStarting.GetComponent<StartGame>().milisecond = 0;
            }
            
                else
                {
                    // Entering the waiting state: PanelStarting replaces the menu, and the
                    // inventory, settings, rewards and shop panels close whatever section was
                    // open.
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
                    PanelStarting.SetActive(true);
                    CasePanel.SetActive(false);
                    BattlePointsPanel.SetActive(false);
                    DollarsPanel.SetActive(false);
                    SettingsPanel.SetActive(false);
                    inventorypanel.SetActive(false);
                    // Setting Ready to true here is what sends the next click to the cancel branch
                    // above.
                    PLAYBUTTONANIM.SetBool("Ready", true);
                    PLAYBUTTONANIM.SetBool("Matching", false);
                    CaseSortingPanel.SetActive(false);
                    ItemSortingPanel.SetActive(false);
                    ItemScriptSystem.SetActive(false);
                    RewardsPanel.SetActive(false);
                    RECEIVED.SetActive(false);
                    RECEIVEDbonus.SetActive(false);
                    ShopButton.SetActive(true);
                    ShopPanel.SetActive(false);
                    HowToPlay.SetActive(true);
                    HowToPlayPanel.SetActive(false);
                    // Statistics is closed according to activebutton, while the inventory parts
                    // above are hidden whatever section was current. This branch does not recolor
                    // the buttons.
                    if (activebutton == 4)
                    {
                        StatisticsPanel.SetActive(false);
                        StatisticPanelAnim.SetBool("Stop", true);
                    }
                    activebutton = 0;


                }

                break;

            // Opens the inventory section. Statistics is closed first if it was current.
            case "InventoryButton":

                if (activebutton == 4)
                {
                    StatisticsPanel.SetActive(false);
                    StatisticPanelAnim.SetBool("Stop", true);

                }

                // The opening steps run only when arriving from another section, so a repeated
                // click neither sets OpenInvent again nor calls StartCour_deact_collider a second
                // time.
                if (activebutton != 2)
                {
                    CaseSortingPanel.SetActive(true);
                    ItemSortingPanel.SetActive(true);
                    inventorypanel.SetActive(true);
                    ItemScriptSystem.SetActive(true);
                    // Called after ItemScriptSystem is activated on the line above. Its
                    // counterpart StopCour_deact_collider runs when the inventory is left or the
                    // play button is clicked.
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StartCour_deact_collider();
                    CasePanel.GetComponent<Animator>().SetBool("OpenInvent", true);
                }

                // Recorded after the guard above, so the guard still sees the section the player
                // came from.
                activebutton = 2;
                RewardsPanel.SetActive(false);
                SettingsPanel.SetActive(false);
                BattlePointsPanel.SetActive(true);
                DollarsPanel.SetActive(true);
                RECEIVED.SetActive(false);
                RECEIVEDbonus.SetActive(false);
                // The how-to-play and shop controls are hidden while the inventory is shown. The
                // home case and both play-button branches show the buttons again.
                HowToPlay.SetActive(false);
                HowToPlayPanel.SetActive(false);
                ShopButton.SetActive(false);
                ShopPanel.SetActive(false);
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
                // White (255) marks the current button. OnMouseEnter and OnMouseExit skip it, so
                // its tint stays at 255 rather than going past full.
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,255);
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170,170,170,255);
                break;

            // Opens the home section, which has no panel of its own. It hides the other sections'
            // panels and shows the currency panels and the how-to-play and shop buttons.
            case "HomeButton":

                if (activebutton == 4)
                {
                    StatisticsPanel.SetActive(false);
                    StatisticPanelAnim.SetBool("Stop", true);

                }

                // Here the routine is stopped only when the inventory was current, unlike the
                // play-button branches, which stop it every time.
                if (activebutton == 2)
                {
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
                    CaseSortingPanel.SetActive(false);
                    ItemSortingPanel.SetActive(false);
                    ItemScriptSystem.SetActive(false);
                    inventorypanel.SetActive(false);
                    CasePanel.GetComponent<Animator>().SetBool("CloseInvent", true);
                }

                RewardsPanel.SetActive(false);
                CaseSortingPanel.SetActive(false);
                ItemSortingPanel.SetActive(false);
                RECEIVED.SetActive(false);
                RECEIVEDbonus.SetActive(false);
                SettingsPanel.SetActive(false);
                // Nothing between here and the break reads this value, so where it is set within
                // the sequence does not matter.
                activebutton = 1;
                inventorypanel.SetActive(false);
                ShopButton.SetActive(true);
                ShopPanel.SetActive(false);
                BattlePointsPanel.SetActive(true);
                DollarsPanel.SetActive(true);
                HowToPlay.SetActive(true);
                HowToPlayPanel.SetActive(false);
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                break;

            // Opens the rewards section: RewardsPanel is shown, the shop and how-to-play buttons
            // are hidden, and the currency panels stay visible.
            case "RewardsButton":

                if (activebutton == 4)
                {
                    StatisticsPanel.SetActive(false);
                    StatisticPanelAnim.SetBool("Stop", true);

                }

                if (activebutton == 2)
                {
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
                    CaseSortingPanel.SetActive(false);
                    ItemSortingPanel.SetActive(false);
                    inventorypanel.SetActive(false);
                    ItemScriptSystem.SetActive(false);
                    CasePanel.GetComponent<Animator>().SetBool("CloseInvent", true);
                }

                CaseSortingPanel.SetActive(false);
                ItemSortingPanel.SetActive(false);
                ShopButton.SetActive(false);
                ShopPanel.SetActive(false);
                RECEIVED.SetActive(false);
                RECEIVEDbonus.SetActive(false);
                SettingsPanel.SetActive(false);
                activebutton = 3;
                RewardsPanel.SetActive(true);
                inventorypanel.SetActive(false);
                BattlePointsPanel.SetActive(true);
                DollarsPanel.SetActive(true);
                HowToPlay.SetActive(false);
                HowToPlayPanel.SetActive(false);
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                break;

            // Opens the statistics section after closing the inventory if that was current.
            case "StatisticsButton":

                if (activebutton == 2)
                {
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
                    CaseSortingPanel.SetActive(false);
                    ItemSortingPanel.SetActive(false);
                    inventorypanel.SetActive(false);
                    ItemScriptSystem.SetActive(false);
                    CasePanel.GetComponent<Animator>().SetBool("CloseInvent", true);
                }

                // Only when arriving from another section is the panel shown and Play set, so a
                // repeated click leaves the running animation alone.
                if (activebutton != 4)
                {
                    StatisticsPanel.SetActive(true);
                    StatisticPanelAnim.SetBool("Play", true);
                }

                RewardsPanel.SetActive(false);
                CaseSortingPanel.SetActive(false);
                ItemSortingPanel.SetActive(false);
                RECEIVED.SetActive(false);
                RECEIVEDbonus.SetActive(false);
                ShopButton.SetActive(false);
                ShopPanel.SetActive(false);
                SettingsPanel.SetActive(false);
                activebutton = 4;
                inventorypanel.SetActive(false);
                // Statistics hides the currency panels, whereas the inventory and rewards sections
                // keep them visible.
                BattlePointsPanel.SetActive(false);
                DollarsPanel.SetActive(false);
                HowToPlay.SetActive(false);
                HowToPlayPanel.SetActive(false);
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            // Opens the settings section as value 5. Like statistics, it hides the currency
            // panels, and it first closes the inventory or statistics if either was current.
            case "SettingsButton":


                if (activebutton == 2)
                {
                    ItemScriptSystem.gameObject.GetComponent<InventorySystemScript>().StopCour_deact_collider();
                    CaseSortingPanel.SetActive(false);
                    ItemSortingPanel.SetActive(false);
                    inventorypanel.SetActive(false);
                    ItemScriptSystem.SetActive(false);
                    CasePanel.GetComponent<Animator>().SetBool("CloseInvent", true);
                }

                if (activebutton == 4)
                {
                    StatisticsPanel.SetActive(false);
                    StatisticPanelAnim.SetBool("Stop", true);

                }


                activebutton = 5;
                SettingsPanel.SetActive(true);
                RewardsPanel.SetActive(false);
                CaseSortingPanel.SetActive(false);
                ItemSortingPanel.SetActive(false);
                RECEIVED.SetActive(false);
                ShopButton.SetActive(false);
                ShopPanel.SetActive(false);
                RECEIVEDbonus.SetActive(false);
                inventorypanel.SetActive(false);
                BattlePointsPanel.SetActive(false);
                DollarsPanel.SetActive(false);
                HowToPlay.SetActive(false);
                HowToPlayPanel.SetActive(false);
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color = new Color32(170, 170, 170, 255);
                break;


            // Shows the how-to-play panel and hides the shop panel, so at most one of the two is
            // open. Neither this case nor the ShopButton case changes activebutton.
            case "HowToPlayButton":

                ShopPanel.SetActive(false);
                HowToPlayPanel.SetActive(true);
                // Writes white over the hover color that OnMouseEnter set. This is an absolute
                // value, so unlike the additive sprite tints it needs no matching exit step.
                HowToPlay.GetComponent<Image>().color = new Color32(255,255,255,255);

                break;
            case "ShopButton":

                HowToPlayPanel.SetActive(false);
                ShopPanel.SetActive(true);
                // Applies the same white reset to the shop button's image.
                ShopButton.GetComponent<Image>().color = new Color32(255,255,255,255);

                break;

            // Body-part filter. Clicking the category already shown while the filter panel is open
            // closes the filter; any other click opens the panel filtered to Head and highlights
            // this sprite.
            case "HeadSprite":
                
                // Both tests are needed. The SortingPanel case can close the panel while TextSort
                // still reads Head, and a click must then reopen the filter rather than close it.
                if (Sortingpanel.activeSelf == true && TextSort.text == "Head")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    // Alpha 130 is the resting 70 plus the 60 that OnMouseEnter added while the
                    // pointer is over this sprite, so OnMouseExit brings it to 70. Only this
                    // sprite is reset, and the others keep their current tint.
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Head");
                    // Orange at alpha 130 marks the chosen category, and once the pointer leaves,
                    // the exit handler takes it to orange at 70. The other eight go straight to 70
                    // because the pointer is not over them.
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                
                // Written after both branches, so the next click compares against the category
                // just handled, including after a close.
                TextSort.text = "Head";
                // Moves ExitSort to an x offset chosen per category at a fixed y of 6.4.
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(7.6f, 6.4f, 0f);
                break;
            
            // Same toggle as the head case for the Eyes category, with ExitSort moved to x 4.4.
            case "EyesSprite":
                
                if (Sortingpanel.activeSelf == true && TextSort.text == "Eyes")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                        // As with Head, 130 becomes 70 once the pointer leaves and the exit
                        // handler removes the hover alpha.
                        eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Eyes");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Eyes";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(4.4f, 6.4f, 0f);
                break;
            
            // Same toggle for the Mask category, with ExitSort moved to x 6.1.
            case "MaskSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Mask")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Mask");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Mask";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(6.1f, 6.4f, 0f);
                break;
            
            // Same toggle for the Torso category, with ExitSort moved to x 6.4.
            case "TorsoSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Torso")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Torso");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Torso";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(6.4f, 6.4f, 0f);
                break;
            
            // Same toggle for the Outer category, with ExitSort moved to x 8.4.
            case "OuterSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Outer")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Outer");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Outer";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(8.4f, 6.4f, 0f);
                break;
            
            // Same toggle for the Hands category, with ExitSort moved to x 11.3.
            case "HandsSprite":
               if (Sortingpanel.activeSelf == true && TextSort.text == "Hands")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Hands");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
               TextSort.text = "Hands";
               ExitSort.GetComponent<Transform>().localPosition = new Vector3(11.3f, 6.4f, 0f);
                break;
            
            // Same toggle for the Belt category, with ExitSort moved to x 0.
            case "BeltSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Belt")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Belt");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Belt";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(0f, 6.4f, 0f);
                break;
            
            // Same toggle for the Legs category, with ExitSort moved to x 4.
            case "LegsSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Legs")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                        legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Legs");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                }
                TextSort.text = "Legs";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(4f, 6.4f, 0f);
                break;
            
            // Same toggle for the Feet category, with ExitSort moved to x 2.8.
            case "FeetSprite":
                if (Sortingpanel.activeSelf == true && TextSort.text == "Feet")
                {
                    Sortingpanel.SetActive(false);
                    ItemScript.all_item_vision();
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,130);
                }
                
                else
                {
                    
                    Sortingpanel.SetActive(true);
                    ItemScript.sorting_item("Feet");
                    headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                    feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,180,0,130);
                }
                TextSort.text = "Feet";
                ExitSort.GetComponent<Transform>().localPosition = new Vector3(2.8f, 6.4f, 0f);
                break;
            // Clicking the filter panel itself closes it: all nine sprites return to alpha 70 and
            // all items are shown again. SortingPanel has no hover case, so these values need no
            // hover allowance. TextSort keeps its value, which is why the sprite cases also test
            // whether the panel is active.
            case "SortingPanel":
                headsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                eyessprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                masksprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                torsosprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                outersprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                handssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                beltsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                legssprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                feetsprite.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,70);
                Sortingpanel.SetActive(false);
                ItemScript.all_item_vision();
                break;
        }
    }

    /// <summary>
    /// Hover highlight. Navigation buttons and sprites change by adding to their current color, and
    /// the HowToPlay and Shop buttons are set to a fixed color; OnMouseExit reverses each change.
    /// </summary>
    private void OnMouseEnter()
    {
        switch (this.gameObject.name)
        {

        case "HomeButton":
            // The current section's button is already white at 255, so it is skipped; adding 85
            // would push it past full.
            if (activebutton != 1)
            {
                // Color32 converts to a Color with each channel divided by 255, so 170/255 +
                // 85/255 = 1.0 and an idle grey button shows white while hovered.
                HomeButton.gameObject.GetComponent<SpriteRenderer>().color +=  new Color32(85,85,85,0);
            }
            break;
        
        case "InventoryButton":
            if (activebutton != 2)
            {
                InventoryButton.gameObject.GetComponent<SpriteRenderer>().color +=  new Color32(85,85,85,0);
            }

            break;

        case "RewardsButton":
            if (activebutton != 3)
            {
                RewardsButton.gameObject.GetComponent<SpriteRenderer>().color +=  new Color32(85,85,85,0);
            }

            break;
        
        case "StatisticsButton":
            if (activebutton != 4)
            {
                StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color +=  new Color32(85,85,85,0);
            }
            break;
        // Settings follows the same rule, using its section value of 5.
        case "SettingsButton":
            if (activebutton != 5)
            {
                SettingsButton.gameObject.GetComponent<SpriteRenderer>().color +=  new Color32(85,85,85,0);
            }
            break;
        case "HowToPlayButton":
            // Sets a fixed highlight color on the UI Image. OnMouseExit and the click case both
            // put white back.
            HowToPlay.GetComponent<Image>().color =  new Color32(240,193,14,255);
            break;
        case "ShopButton":
            ShopButton.GetComponent<Image>().color =  new Color32(240,193,14,255);
            break;
        case "HeadSprite":
            // Raises alpha by 60/255, so a dimmed sprite at 70 shows at 130 while hovered. The
            // click cases write 130 directly and rely on this 60 being present.
            headsprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "EyesSprite":
            eyessprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "MaskSprite":
            masksprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "TorsoSprite":
            torsosprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "OuterSprite":
            outersprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "HandsSprite":
            handssprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "BeltSprite":
            beltsprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "LegsSprite":
            legssprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        case "FeetSprite":
            feetsprite.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0,0,0,60);
            break;
        }

    }

    /// <summary>
    /// Undoes OnMouseEnter for the same object. For example, entering Home while the inventory is
    /// current lifts it from 170 to 255. Clicking it then sets 255 and sets activebutton to 1, so
    /// the skip below leaves it white.
    /// </summary>
    private void OnMouseExit()
    {
        switch (this.gameObject.name)
        {
            case "HomeButton":
                if (activebutton != 1)
                {
                    // Subtracts the 85 added on enter, returning a hovered idle button from 255 to
                    // 170.
                    HomeButton.gameObject.GetComponent<SpriteRenderer>().color -=  new Color32(85,85,85,0);
                }
                break;
        
            case "InventoryButton":
                if (activebutton != 2)
                {
                    InventoryButton.gameObject.GetComponent<SpriteRenderer>().color -=  new Color32(85,85,85,0);
                }
                
                break;

            case "RewardsButton":
                if (activebutton != 3)
                {
                    RewardsButton.gameObject.GetComponent<SpriteRenderer>().color -=  new Color32(85,85,85,0);
                }

                break;
        
            case "StatisticsButton":
                if (activebutton != 4)
                {
                    StatisticsButton.gameObject.GetComponent<SpriteRenderer>().color -=  new Color32(85,85,85,0);
                }
                break;
            case "SettingsButton":
                if (activebutton != 5)
                {
                    SettingsButton.gameObject.GetComponent<SpriteRenderer>().color -=  new Color32(85,85,85,0);
                }
                break;
            case "HowToPlayButton":
                // Restores white, the same tint that the click case writes.
                HowToPlay.GetComponent<Image>().color =  new Color32(255,255,255,255);
                break;
            case "ShopButton":
                ShopButton.GetComponent<Image>().color =  new Color32(255,255,255,255);
                break;
            case "HeadSprite":
                // Removes the 60 alpha added on enter, so a sprite that a click case set to 130
                // ends at 70.
                headsprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "EyesSprite":
                eyessprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "MaskSprite":
                masksprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "TorsoSprite":
                torsosprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "OuterSprite":
                outersprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "HandsSprite":
                handssprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "BeltSprite":
                beltsprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "LegsSprite":
                legssprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;
            case "FeetSprite":
                feetsprite.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0,0,0,60);
                break;

        }
    }
}
