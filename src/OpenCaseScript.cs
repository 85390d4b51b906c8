/*
 * Drives the Cancel and Open buttons of a case panel, chosen by the object's name. Each button
 * changes its image tint on hover and returns to white on exit or click. Both buttons close
 * CasePanel when clicked, and Open first asks CaseRandom for a case result. The OnMouse handlers
 * need a collider on the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenCaseScript : MonoBehaviour
{
    public GameObject CasePanel;
    public InventorySystemScript Inventory;
    public Text Name_case;
    public CaseSystemRandom CaseRandom;
    public void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "CancelButton":
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                CasePanel.SetActive(false);
                break;

            // Calls give_id_case_and_give_item once for each slot whose item name equals
            // Name_case's text and whose Amount is positive. The loop does not stop at the first
            // match, and matching uses the displayed name, not the id. This method itself changes
            // no slot count.
            case "OpenButton":
                for (int i = 0; i < Inventory.SlotNumber; i++)
                {
                    if (Inventory.ItemPlayer[i].name == Name_case.text && Inventory.ItemPlayer[i].Amount > 0)
                        CaseRandom.give_id_case_and_give_item(Name_case.text);
                }
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                CasePanel.SetActive(false);
                break;
        }
    }

    public void OnMouseEnter()
    {
        switch (gameObject.name)
            {
            case "CancelButton":
                gameObject.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
            case "OpenButton":
                gameObject.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
        }
    }

    public void OnMouseExit()
    {
        switch (gameObject.name)
        {
            case "CancelButton":
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
            case "OpenButton":
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }
}
