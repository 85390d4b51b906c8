/*
 * Counts down from 5 on screen, then fades the menu music out and switches from the start panel to
 * the game panel. Update drives the countdown and starts musicend once; musicend lowers the volume
 * by 0.05 every half second until it reads exactly 0, then swaps the panels and increments the
 * stored RateThisAppCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    public float milisecond;
    public float second;

    public Text SecondStart;

    public GameObject PanelStarting;
    public GameObject PlayButton;
    public GameObject GamePanel;
    public Animator PLAYBUTTONANIM;
    public GameObject MenuSound;

    public Text Textmatching;
    public Text TimeMatchingText;

    // Use this for initialization
    void Start()
    {

        milisecond = 0;
        second = 5;
        SecondStart.text = second.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (second > 0)
        {
            SecondStart.text = second.ToString();
            milisecond += Time.deltaTime;

            // Each tick needs a whole second; any overshoot is dropped when milisecond resets to
            // 0.
            if (milisecond >= 1)
            {


                second -= 1;
                SecondStart.text = second.ToString();
                milisecond = 0;

            }
        }
        else
        {
            if (second == 0)
            {
                // Runs once when the countdown ends: second drops below 0, so the fade starts once.
                StartCoroutine(musicend());
                second -= 1;
            }
        }
    }
    IEnumerator musicend()
    {
        bool music = true;
        while (music)
        {
            MenuSound.GetComponent<AudioSource>().volume -= 0.05f;
            // From volume 1 this takes about 20 steps, roughly ten seconds.
            if (MenuSound.GetComponent<AudioSource>().volume == 0)
            {
                music = false;
            }
            yield return new WaitForSeconds(0.5f);
        }
        PanelStarting.SetActive(false);
        PLAYBUTTONANIM.SetBool("Matching", true);
        PlayButton.SetActive(false);
        PlayerPrefs.SetInt("RateThisAppCount", PlayerPrefs.GetInt("RateThisAppCount") + 1);
        GamePanel.SetActive(true);
    }
}
