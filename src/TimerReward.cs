/*
 * Runs the two roughly ten-minute cooldowns that follow a crate reaching its top price. Each
 * coroutine resumes the minutes and seconds saved in PlayerPrefs and counts down once per second,
 * showing min:sec. When both reach zero, it hides its label and writes the base price back, both
 * to PlayerPrefs and to the price label. ReceiveButton starts a timer on the purchase that sets
 * the top price, and Start resumes one when a session begins at that price.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class TimerReward : MonoBehaviour
{

    public Text Random_case;
    public Text Gamescom_case;
    public Text Gamescomcase_price;
    public Text Randomcase_price;


    private void Awake()
    {
        // Keeps this component's object alive across scene loads, so running coroutines are not
        // stopped by a scene change.
        DontDestroyOnLoad(this);
    }

    public void Start()
    {
        if (PlayerPrefs.GetInt("PriceRandomCrate") == 7000)
        {
            StartCoroutine( TimerRewards_Randomcase());
        }
        if (PlayerPrefs.GetInt("PriceGamescomCrate") == 12000)
        {
            StartCoroutine( TimerRewards_Gamescomcase());
        }
        
    }

    public void Start_Timer(int id_rewards)
    {
        // Id 1 starts the random crate timer; any other value starts the Gamescom timer.
        if (id_rewards == 1)
        {
            StartCoroutine( TimerRewards_Randomcase());
        }
        else
        {
            StartCoroutine( TimerRewards_Gamescomcase());
        }
        
    }
    
    private IEnumerator  TimerRewards_Randomcase()
    {
        int sec = PlayerPrefs.GetInt("SecRandomCase");
        int min = PlayerPrefs.GetInt("MinRandomCase");
        // A saved 0:0, or the -1:-1 written by a finished run, starts a fresh 9:59.
        if (min <= 0 && sec <= 0)
        {
            sec = 59;
            min = 9;
        }
        
        Random_case.gameObject.SetActive(true);
        bool stop = true;
        while (stop)
        {
            // When seconds run out, a remaining minute turns into 60, then 59 after the decrement,
            // so 9:0 becomes 8:59. At 0:0 the loop ends after this pass, leaving -1:-1 saved.
            if (sec <= 0)
            {
                if (min <= 0)
                {
                    stop = false;
                    Randomcase_price.GetComponent<Text>().text = "700";
                    Random_case.gameObject.SetActive(false);
                    PlayerPrefs.SetInt("PriceRandomCrate", 700);
                }
                else
                { 
                    sec = 60;
                }
                min--;
            }
            sec--;
            // Values are not zero-padded, so five seconds shows as 9:5.
            Random_case.GetComponent<Text>().text = min + ":" + sec;
            PlayerPrefs.SetInt("MinRandomCase", min);
            PlayerPrefs.SetInt("SecRandomCase", sec);
            yield return  new WaitForSeconds(1f);
        }
    }
    
    private IEnumerator  TimerRewards_Gamescomcase()
    {
        int sec = PlayerPrefs.GetInt("SecGamescomCase");
        int min = PlayerPrefs.GetInt("MinGamescomCase");
        if (min <= 0 && sec <= 0)
        {
            sec = 59;
            min = 9;
        }
        bool stop = true;
        Gamescom_case.gameObject.SetActive(true);
        while (stop)
        {
            if (sec <= 0)
            {
                if (min <= 0)
                {
                    stop = false;
                    Gamescomcase_price.GetComponent<Text>().text = "1,200";
                    Gamescom_case.gameObject.SetActive(false);
                    PlayerPrefs.SetInt("PriceGamescomCrate", 1200);
                }
                else
                { 
                    sec = 60;
                }
                min--;
            }
            sec--;
            Gamescom_case.GetComponent<Text>().text = min + ":" + sec;
            PlayerPrefs.SetInt("MinGamescomCase", min);
            PlayerPrefs.SetInt("SecGamescomCase", sec);
            yield return  new WaitForSeconds(1f);
        }
    }
}
