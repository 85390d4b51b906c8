/*
 * Handles the apply and cancel buttons of a sell menu, told apart by the object's name. Each
 * button tints its own sprite on hover and sets it back to white on exit or click, and Start sets
 * both sprites to white. Only cancel closes SellMenu; apply only restores its colour here.
 */
using UnityEngine;

public class SellPanelScript : MonoBehaviour
{
    public GameObject SellMenu;
    public GameObject ApplyButton;
    public GameObject CancelButton;
    // Start is called before the first frame update
    void Start()
    {
        // ApplyButton and CancelButton must be assigned and carry a SpriteRenderer, or Start
        // throws.
        ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The OnMouse handlers need a collider on this object. The same script runs on both buttons,
    /// and the name decides which branch applies.
    /// </summary>
    void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        { 
            case "SellButtonApply":
                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255); break;

            case "SellButtonCancel":
                 SellMenu.SetActive(false); CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255); break;
        }
    }

    void OnMouseEnter()
    {

        // Each button uses its own hover tint.
        switch (gameObject.name)
        { 
            case "SellButtonApply":
                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(231, 163, 0, 255); break;

            case "SellButtonCancel":
                CancelButton.GetComponent<SpriteRenderer>().color = new Color32(120, 120, 120, 255); break;
        }
    }

    void OnMouseExit()
    {

        switch (gameObject.name)
        {
            case "SellButtonApply":
                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255); break;

            case "SellButtonCancel":
                CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255); break;
        }
    }
}
