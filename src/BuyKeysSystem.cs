/*
 * One script is shared by several UI objects, and each mouse callback picks its behaviour from the
 * name of the GameObject it sits on. The plus and minus objects keep a key quantity as text
 * between 1 and 40 and show its price at 2.5 dollars per key. The buy object charges that price
 * against the PlayerPrefs "Dollars" float and adds item 93 to Inventory once per key. Start
 * launches two endless coroutines that keep the key count label and OpenButton's visibility in
 * step with the inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BuyKeysSystem : MonoBehaviour
{
    public InventorySystemScript Inventory;
    public ItemDatabase ItemDatabase;
    public Text NameCaseText;
    public Text CountKeysPlayer;
    public Text NumberKeysBuy;
    public Text PriceKeysBuy;
    public GameObject OpenButton;
    public GameObject CasePanel;
    /// <summary>
    /// Copied from NameCaseText once in Start, so check_keys_open keeps checking that case even if
    /// the label changes later, while the open branch reads the label live.
    /// </summary>
    public string NameCase;
    public CaseSystemRandom CaseRandom;

    // Start is called before the first frame update
    void Start()
    {
        NameCase = NameCaseText.text;
        // Both coroutines loop forever and stop only when this GameObject is deactivated or the
        // component destroyed.
        StartCoroutine(check_Keys());
        StartCoroutine(check_keys_open());
        
    }

   /// <summary>
   /// Unity calls this only when the mouse is pressed and released over this object's collider.
   /// Every branch parses NumberKeysBuy's text with Convert.ToInt32, so that label must always hold
   /// an integer or the call throws.
   /// </summary>
   private void  OnMouseUpAsButton()
    {
        switch (this.gameObject.name)
        {
            case "plus_keys":
                // Increments only from below 40, so 40 is the ceiling and at 40 neither label
                // changes. Example: 3 becomes 4 and the price reads BUY KEY $10.
                if (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text) < 40)
                {
                    NumberKeysBuy.GetComponent<Text>().text = (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text) + 1).ToString();
                    PriceKeysBuy.GetComponent<Text>().text = "BUY KEY $" + (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text)* 2.5).ToString();
                    
                }
                break;
            case "minus_keys":
                // Decrements only above 1, so the quantity never drops under 1 here; the price
                // line below runs either way.
                if(System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text)>1)
                {
                    NumberKeysBuy.GetComponent<Text>().text = (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text) -1).ToString();
                }
                PriceKeysBuy.GetComponent<Text>().text = "BUY KEY $" + (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text) * 2.5).ToString();
                break;
            case "Buy_key_button":
                float KeysBuyPrice = 0;
                if (System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text) >0)
                {
                    // Example: 4 keys cost 10, so with 12 dollars stored the balance becomes 2 and
                    // AddItem(93) runs four times. With less than the price nothing is charged or
                    // added.
                    KeysBuyPrice = 2.5f * System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text);
                    if (PlayerPrefs.GetFloat("Dollars") >= KeysBuyPrice)
                    {
                        PlayerPrefs.SetFloat("Dollars", PlayerPrefs.GetFloat("Dollars") - KeysBuyPrice);
                        for (int a = 0; a < System.Convert.ToInt32(NumberKeysBuy.GetComponent<Text>().text);a++)
                        {
                            Inventory.AddItem(93);
                            
                        }
                        
                    }
                    else
                    {
                        Debug.Log("You don't have money");
                    }
                }
                break;
            case "CancelButton":
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                CasePanel.SetActive(false);
                break;
            case "OpenButton1":
                // Passes the label's current text, not the NameCase copy.
                CaseRandom.give_id_case_and_give_item(NameCaseText.text);
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                CasePanel.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// Hover tint per named button; OnMouseExit restores the idle colour, grey for plus and minus
    /// and white for the others.
    /// </summary>
    void OnMouseEnter()
    {
        switch (this.gameObject.name)
        {
            case "plus_keys":
                GetComponent<Image>().color = new Color32(255, 201, 0, 255);
                break;
            case "minus_keys":
                GetComponent<Image>().color = new Color32(255, 201, 0, 255);
                break;
            case "Buy_key_button":
                GetComponent<Image>().color = new Color32(255, 255, 0, 255);
                break;
            case "CancelButton":
                GetComponent<Image>().color = new Color32(255, 202, 0, 255);
                break;
            case "OpenButton1":
                GetComponent<Image>().color = new Color32(255, 202, 0, 255);
                break;
        }
    }

    void OnMouseExit()
    {
        switch (this.gameObject.name)
        {
            case "plus_keys":
                GetComponent<Image>().color = new Color32(117, 117, 117, 255);
                break;
            case "minus_keys":
                GetComponent<Image>().color = new Color32(117, 117, 117, 255);
                break;
            case "Buy_key_button":
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
            case "CancelButton":
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
            case "OpenButton1":
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator check_Keys()
    {
       while(true)
       {
           bool checkkeys = false;
            // Scans every slot up to SlotNumber; if several slots hold the named key, the last
            // match sets the label, and with no match it falls back to x0.
            for (int a=0; a < Inventory.SlotNumber;a++)
            {
                if (Inventory.ItemPlayer[a].sorting_name == "Key" && Inventory.ItemPlayer[a].name == "GAMESCOM INVITATIONAL KEY")
                {
                    CountKeysPlayer.GetComponent<Text>().text = "x" + Inventory.ItemPlayer[a].Amount.ToString();
                    checkkeys = true;
                }
            }
            if(!checkkeys)
            {
                CountKeysPlayer.GetComponent<Text>().text = "x0";
            }
            // A zero-second wait still yields, so the scan repeats about once per frame.
            yield return new WaitForSeconds(0.0f);
       }   
    }
    IEnumerator check_keys_open()
    {
        while (true)
        {
            bool checkcase = false;
            bool checkkey = false;
            // Only this one crate name is handled; for any other NameCase OpenButton keeps its
            // current active state.
            switch (NameCase)
            {
                case "GAMESCOM INVITATIONAL CRATE":
                    for (int a = 0; a< Inventory.SlotNumber; a++)
                    {
                        // Crate and key may sit in different slots; each only needs Amount above 0
                        // somewhere in the scan.
                        if(Inventory.ItemPlayer[a].name == "GAMESCOM INVITATIONAL CRATE" && Inventory.ItemPlayer[a].Amount > 0)
                        {
                            checkcase = true;
                        }
                        if (Inventory.ItemPlayer[a].name == "GAMESCOM INVITATIONAL KEY" && Inventory.ItemPlayer[a].Amount > 0)
                        {
                            checkkey = true;
                        }
                    }
                    if (checkcase && checkkey)
                    {
                        OpenButton.SetActive(true);
                    }
                    else
                    {
                        OpenButton.SetActive(false);
                    }
                   break;

            }
            yield return new WaitForSeconds(0.0f);
        }
    }
}
