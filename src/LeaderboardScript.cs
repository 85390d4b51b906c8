/*
 * Makes the object named "LeaderboardButton" open the platform leaderboard through Unity's Social
 * API on click, and changes its image tint on hover. Because each handler switches on the object's
 * name, they do nothing on an object with any other name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class LeaderboardScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }


    /// <summary>
    /// The click also sets the tint back to white.
    /// </summary>
    void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "LeaderboardButton":
                Social.ShowLeaderboardUI();
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;

        }
    }

    void OnMouseEnter()
    {
        switch (gameObject.name)
        {
            case "LeaderboardButton":
                gameObject.GetComponent<Image>().color = new Color32(240, 193, 14, 255);
                break;
        }
    }

    void OnMouseExit()
    {
        switch (gameObject.name)
        {
            case "LeaderboardButton":
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                break;
        }
    }
}
