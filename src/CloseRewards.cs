/*
 * Handles mouse events for a cancel button: only an object named CancelButton reacts, tinting its
 * Image on hover, restoring white on exit, and closing on click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;

public class CloseRewards : MonoBehaviour
{
    public void OnMouseEnter()
    {
        switch (gameObject.name)
        {
            case "CancelButton":
                this.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
        }
    }
    
    public void OnMouseExit()
    {
        switch (gameObject.name)
        {
            case "CancelButton":
                this.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }

    public void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "CancelButton":
                this.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                // Deactivates the button's grandparent, so the whole enclosing object closes with
                // it.
                transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
                break;
        }
    }
}
