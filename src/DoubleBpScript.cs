/*
 * Lets the player double a battle-point reward through a rewarded video by adding the shown reward
 * to the stored BattlePoints total.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;


public class DoubleBpScript : MonoBehaviour
{
    public Text RewardBP;

    private AppodealCreate AppodealADS;
    public void OnMouseUpAsButton()
    {
        //when mouse is clicked:
        switch (gameObject.name)
        {
            //кнопка удвоения очков
            case "DoubleBPButton": 
                if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
                {
                    Appodeal.show(Appodeal.REWARDED_VIDEO);

                    // RewardBP must hold plain integer text. For 120, the stored total rises by
                    // 120 and the label then reads 240.
                    PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + Convert.ToInt32(RewardBP.text));
                    RewardBP.text = ((Convert.ToInt32(RewardBP.text) * 2)).ToString();

                    // Hiding the button blocks a second doubling.
                    gameObject.SetActive(false);
                }
                break;
            }
    }
}
