/*
 * Runs a concede menu and a lobby-exit button built from sprite objects that react to the mouse.
 * One copy of this component sits on each button, and every handler branches on the host object's
 * name. Hovering tints a button and leaving turns it white again. Clicks open or close the menu,
 * or load build index 1, with an interstitial ad first on confirm when ads are enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class ConcedeMenuScript : MonoBehaviour
{
    /// <summary>
    /// All five references must be assigned on every instance, because Start recolors four of them
    /// whichever button this object is.
    /// </summary>
    public GameObject ConcedeButton1, ApplyButton, CancelButton, ConcedeMenu, ExittoLobby;

    /// <summary>
    /// Sets every button to opaque white, the same neutral color that OnMouseExit restores.
    /// </summary>
    void Start()
    {
        ConcedeButton1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        ExittoLobby.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
    }
    void Update()
    {
    }
    /// <summary>
    /// Unity calls this only when both the press and the release land on this object's collider.
    /// </summary>
    void OnMouseUpAsButton()
    {
        //when mouse is clicked:
        switch (gameObject.name)
        {
            //если кноапка сдачи
            //то открывается или закрывается меню сдачи боя
            case "ConcedeButton":
                if (ConcedeMenu.activeSelf == false)
                {
                    ConcedeMenu.SetActive(true);
                }

                else
                {
                    ConcedeMenu.SetActive(false);
                }
                
                // Sets the sprite back to white after the click so the hover tint does not linger
                // once the menu changes state.
                ConcedeButton1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //подтверждение сдачи
            case "ApplyButton":
                // The interstitial plays only when the Ads preference is exactly "Yes" and an ad
                // has finished loading. PurchaseGame writes "No" after the no_ads purchase, and
                // any other value, including an unset key, skips the ad.
                if (PlayerPrefs.GetString("Ads") == "Yes")
                {
                    if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
                    {
                        Appodeal.show(Appodeal.INTERSTITIAL);
                    }
                }
                

                // Build index 1 loads whether or not an ad was shown.
                SceneManager.LoadScene(1);

                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //отмена сдачи
            case "CancelButton":
                ConcedeMenu.SetActive(false);

                CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //выход в лобби
            case "ExitToLobbySprite":
                SceneManager.LoadScene(1);

                ExittoLobby.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;
        }


    }

    //если указать на кнопку, то она изменит свой цвет

    void OnMouseEnter()
    {
        // ApplyButton turns amber, while the other buttons darken to different greys.
        switch (gameObject.name)
        {
            //кнопка сдачи
            case "ConcedeButton":
                ConcedeButton1.GetComponent<SpriteRenderer>().color = new Color32(178, 178, 178, 255);
                break;

            //кнопка применить 
            case "ApplyButton":
                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(231, 163, 0, 255);
                break;

            //кнопка отмены
            case "CancelButton":
                CancelButton.GetComponent<SpriteRenderer>().color = new Color32(120, 120, 120, 255);
                break;

            //кнопка выхода в лобби
            case "ExitToLobbySprite":
                ExittoLobby.GetComponent<SpriteRenderer>().color = new Color32(130, 130, 130, 255);
                break;
        }
    }

    //если убираем мышку с кнопки, то она вернёт предыдущий цвет

    void OnMouseExit()
    {
        switch (gameObject.name)
        {
            //кнопка сдачи
            case "ConcedeButton":
                ConcedeButton1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //кнопка применить
            case "ApplyButton":
                ApplyButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //кнопка отмены
            case "CancelButton":
                CancelButton.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;

            //кнопка выхода в лобби
            case "ExitToLobbySprite":
                ExittoLobby.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }


}
