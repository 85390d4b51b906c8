/*
 * Sells two crates for BattlePoints at escalating prices kept in PlayerPrefs. Start writes the
 * current prices into the labels and replaces any value not on a ladder with the base price. A
 * click, routed by the object's name, charges the stored price, grants the crate and moves the
 * price up one step. Reaching the top price starts the matching TimerReward countdown, which
 * resets the price to its base when it ends. Prices and points persist between sessions through
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;


public class ReceiveButton : MonoBehaviour
{
    public Text GamescomPrice;
    public Text RandomCratePrice;
    public InventorySystemScript Inventory;
    public CaseSystemRandom CaseRandom;
    public TimerReward Timer;

    public void Start()
    {
        // The label setters run first, so a missing or unknown stored price is reset before any
        // purchase reads it.
        set_gamescom_text();
        set_randomcrate_text();
    }

    public void OnMouseEnter()
    {
        // Both buttons share this script; the object's name decides which crate a hover or click
        // applies to, and other names are ignored.
        switch (gameObject.name)
        {
            case "ReceiveButtonRewardsGamescom":
                this.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
            case "ReceiveButtonRewardsRandomCrate":
                this.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
        }
    }
    
    public void OnMouseExit()
    {
        switch (gameObject.name)
        {
            case "ReceiveButtonRewardsGamescom":
                this.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
            case "ReceiveButtonRewardsRandomCrate":
                this.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }

    public void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "ReceiveButtonRewardsGamescom":
                buy_gamescom_crate();
                break;
            case "ReceiveButtonRewardsRandomCrate":
                buy_random_crate();
                break;
        }
    }

    public void buy_random_crate()
    {
        // Random crate ladder: 700, 1400, 2800, 4200, 5600, then 7000, which stays. Each step
        // needs at least the current price; for example, 1000 points at 700 leaves 300 and raises
        // the price to 1400, so the next click does nothing. A stored value off the ladder matches
        // no case and buys nothing.
        switch (PlayerPrefs.GetInt("PriceRandomCrate"))
        {
          case 700:
          if (PlayerPrefs.GetInt("BattlePoints") >= 700)
          {
              RandomCratePrice.text = "1,400";
              // Random_rewards_crate adds one of two crates at random rather than opening one.
              CaseRandom.Random_rewards_crate();
              PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 700);
              PlayerPrefs.SetInt("PriceRandomCrate", 1400);
          }
          break;
          case 1400:
              if (PlayerPrefs.GetInt("BattlePoints") >= 1400)
              {
                  RandomCratePrice.text = "2,800";
                  CaseRandom.Random_rewards_crate();
                  PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 1400);
                  PlayerPrefs.SetInt("PriceRandomCrate", 2800);
              }

              break;
          case 2800:
              if (PlayerPrefs.GetInt("BattlePoints") >= 2800)
              {
                  RandomCratePrice.text = "4,200";
                  CaseRandom.Random_rewards_crate();
                  PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 2800);
                  PlayerPrefs.SetInt("PriceRandomCrate", 4200);
              }
              break;
          case 4200:
              if (PlayerPrefs.GetInt("BattlePoints") >= 4200)
              {
                  RandomCratePrice.text = "5,600";
                  CaseRandom.Random_rewards_crate();
                  PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 4200);
                  PlayerPrefs.SetInt("PriceRandomCrate", 5600);
              }
              break;
          case 5600:
              if (PlayerPrefs.GetInt("BattlePoints") >= 5600)
              {
                  RandomCratePrice.text = "7,000";
                  CaseRandom.Random_rewards_crate();
                  PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 5600);
                  PlayerPrefs.SetInt("PriceRandomCrate", 7000);
                  // The fifth purchase sets the top price and starts countdown 1, which restores
                  // 700 when it ends.
                  Timer.Start_Timer(1);
              }
              break;
          // At the top price, buying repeats without changing the price or the label.
          case 7000:
              if (PlayerPrefs.GetInt("BattlePoints") >= 7000)
              {
                  
                   CaseRandom.Random_rewards_crate();
                   PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 7000);
              }
              break;
      }
    }

    public void buy_gamescom_crate()
    {
        // Gamescom ladder: 1200, 2400, 4800, 7200, 9600, then 12000, which stays. Each purchase
        // adds inventory item 85, the id CaseSystemRandom maps to GAMESCOM INVITATIONAL CRATE.
        switch (PlayerPrefs.GetInt("PriceGamescomCrate"))
        {
            case 1200:
                if (PlayerPrefs.GetInt("BattlePoints") >= 1200)
                {
                    GamescomPrice.text = "2,400";
                    // Here points are taken before the crate is added, the reverse of the order in
                    // buy_random_crate.
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 1200);
                    Inventory.AddItem(85);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 2400);
                }
                break;
            case 2400:
                if (PlayerPrefs.GetInt("BattlePoints") >= 2400)
                {
                    GamescomPrice.text = "4,800";
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 2400);
                    Inventory.AddItem(85);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 4800);
                }

                break;
            case 4800:
                if (PlayerPrefs.GetInt("BattlePoints") >= 4800)
                {
                    GamescomPrice.text = "7,200";
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 4800);
                    Inventory.AddItem(85);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 7200);
                }
                break;
            case 7200:
                if (PlayerPrefs.GetInt("BattlePoints") >= 7200)
                {
                    GamescomPrice.text = "9,600";
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 7200);
                    Inventory.AddItem(85);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 9600);
                }
                break;
            case 9600:
                if (PlayerPrefs.GetInt("BattlePoints") >= 9600)
                {
                    GamescomPrice.text = "12,000";
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 9600);
                    Inventory.AddItem(85);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 12000);
                    // Countdown 2 is the Gamescom timer; it restores 1200 when it ends.
                    Timer.Start_Timer(2);
                }
                break;
            case 12000:
                if (PlayerPrefs.GetInt("BattlePoints") >= 12000)
                {
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") - 12000);
                    Inventory.AddItem(85);
                }
                break;
        }
    }

    /// <summary>
    /// Shows the stored random crate price with thousands separators.
    /// </summary>
    public void set_randomcrate_text()
    {
        switch (PlayerPrefs.GetInt("PriceRandomCrate"))
        {
            case 700:
                RandomCratePrice.text = "700";
                break;
            case 1400:
                RandomCratePrice.text = "1,400";
                break;
            case 2800:
                RandomCratePrice.text = "2,800";
                break;
            case 4200:
                RandomCratePrice.text = "4,200";
                break;
            case 5600:
                RandomCratePrice.text = "5,600";
                break;
            case 7000:
                RandomCratePrice.text = "7,000";
                break;
            // PlayerPrefs.GetInt returns 0 for a missing key, so on first run this branch stores
            // 700 and shows it.
            default:
                PlayerPrefs.SetInt("PriceRandomCrate", 700);
                RandomCratePrice.text = "700";
                break;
        }
    }

    public void set_gamescom_text()
    {
        switch (PlayerPrefs.GetInt("PriceGamescomCrate"))
        {
            case 1200:
                 
                    GamescomPrice.text = "1,200";
                    break;
            case 2400:
               
                GamescomPrice.text = "2,400";
                break;
            case 4800:
              
                GamescomPrice.text = "4,800";
                break;
            case 7200:
                GamescomPrice.text = "7,200";
                break;
            case 9600:
                GamescomPrice.text = "9,600";
                break;
            case 12000:
                GamescomPrice.text = "12,000";
                break;
            // Same first-run reset for the Gamescom price, to 1200.
            default:
                PlayerPrefs.SetInt("PriceGamescomCrate", 1200);
                GamescomPrice.text = "1,200";
                break;
                
        }
    }
}
