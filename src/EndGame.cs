/*
 * Ends a match once the player is dead or AlivePanelText reads 1, by polling from a coroutine
 * started in Start. It picks a placement message, fills the end panel, computes battle points,
 * then adds them and the match totals to the saved PlayerPrefs statistics and skill points. NotDie
 * is the stop flag, cleared after one pass so all of this runs once per match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;



public class EndGame : MonoBehaviour {
	public PlayerGamePlay Player;
	public Animator GamePanel;
	public Animator EndPanel;
	public GameObject EndPanelObject;
	public Text WinText;
	public Text KillPlayer;
	public Text NumberTop;
    public Text NumberTopTOP;
    public Text Rewards;
	public Text AlivePanelText;
	public Text KillText;
	/* Variables */
	public int TotalBP;
	public int BPForEnemy = 25;
	public int BPForRaiting = 2000;
	public bool NotDie;
	public float KDRatio;
	/* Methods */
	void Start (){
		NotDie = true;
		StartCoroutine(CheckDie());
	}
	void Update () {
		
	}

	/// <summary>
	/// The zero wait makes the check repeat every frame. The placement parse expects AlivePanelText
	/// to hold a whole number.
	/// </summary>
	IEnumerator CheckDie(){
		while (NotDie){
			if (Player.Player.alive==false || AlivePanelText.text=="1"){
				if (AlivePanelText.text=="1"){
					WinText.text = "WINNER WINNER CHICKEN DINNER!";
				}else{
					if (Convert.ToInt32(AlivePanelText.text)<=10){
						WinText.text = "YOU MADE IT TO TOP 10!";
					}else{
						if (Convert.ToInt32(AlivePanelText.text)<=50){
							WinText.text = "YOU MADE IT TO TOP 50!";
						}else{
							WinText.text = "BETTER LUCK NEXT TIME!";
						}
					}
				}
				EndPanelObject.SetActive(true);
				KillPlayer.text = KillText.text;
				NumberTop.text = "#" + AlivePanelText.text;
                NumberTopTOP.text = "#" + AlivePanelText.text;
				CountRewards();
				StatisticsCount();
				Rewards.text = TotalBP.ToString();
				GamePanel.SetBool("Dead", true);
				EndPanel.SetBool("Dead", true);
				// Clearing the flag ends the loop after this pass, so the rewards and saved
				// statistics are not applied again.
				NotDie = false;
				// An interstitial is shown only when the saved Ads setting is Yes and one is
				// already loaded; nothing waits for it to load.
				if (PlayerPrefs.GetString("Ads")=="Yes"){
					if (AppodealAds.Unity.Api.Appodeal.isLoaded(Appodeal.INTERSTITIAL)){
						AppodealAds.Unity.Api.Appodeal.show(Appodeal.INTERSTITIAL);
					}
				}
			}
			yield return new WaitForSeconds(0f);
		}
	}

	/// <summary>
	/// Adds BPForEnemy per kill (the multiplier is always 1) plus BPForRaiting divided by
	/// placement, using integer division, onto whatever TotalBP already holds. With the defaults, 3
	/// kills at place 10 give 75 + 200 = 275.
	/// </summary>
	void CountRewards () {
		for (int i = 0 ; i < Player.Player.kill ; i++){
			TotalBP = TotalBP + (BPForEnemy) * (1 + (0 * (i)));
		}
		TotalBP = TotalBP + BPForRaiting / Convert.ToInt32(AlivePanelText.text);
	}

	void StatisticsCount(){
		PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + TotalBP);
		PlayerPrefs.SetInt("Death", PlayerPrefs.GetInt("Death") + 1);
		PlayerPrefs.SetInt("Games", PlayerPrefs.GetInt("Games") + 1);
		PlayerPrefs.SetInt("Kills", PlayerPrefs.GetInt("Kills") + Player.Player.kill);
		// The nested checks make a top 10 finish also count as top 50, and a win count toward all
		// three.
		if (Convert.ToInt32(AlivePanelText.text)<=50){
			PlayerPrefs.SetInt("Top50", PlayerPrefs.GetInt("Top50") + 1);
			if (Convert.ToInt32(AlivePanelText.text)<=10){
				PlayerPrefs.SetInt("Top10", PlayerPrefs.GetInt("Top10") + 1);
				if (Convert.ToInt32(AlivePanelText.text)==1){
					PlayerPrefs.SetInt("Wins", PlayerPrefs.GetInt("Wins") + 1);
				}
			}
		}
		if (PlayerPrefs.GetInt("MostKills")<Player.Player.kill){
			PlayerPrefs.SetInt("MostKills", Player.Player.kill);
		}
		// Death was just incremented, so D is at least 1. Flooring after scaling by 100 truncates
		// to two decimals, so 7 kills over 3 deaths give 2.33.
		float K = PlayerPrefs.GetInt("Kills");
		float D = PlayerPrefs.GetInt("Death");
		KDRatio = Mathf.Floor((K/D)*100)/100;
		PlayerPrefs.SetFloat("KDRatio", KDRatio);
		give_SkillPoint();
	}

	/// <summary>
	/// Placement gives 15, 10, 3 or minus 10, and kills add 10 above 20, 5 above 10, 2 above 5, or
	/// nothing otherwise. Place 7 with 12 kills adds 15. The saved total is clamped at zero.
	/// </summary>
	void give_SkillPoint(){
		int giving = 0;
		if (AlivePanelText.text=="1"){
			giving = giving + 15;
		}else{
			if (Convert.ToInt32(AlivePanelText.text)<=10){
				giving = giving + 10;
			}else{
				if (Convert.ToInt32(AlivePanelText.text)<=50){
					giving = giving + 3;
				}else{
					giving = giving - 10;
				}
			}
		}
		if (Player.Player.kill>20){
			giving = giving+10;
		}else{
			if (Player.Player.kill>10){
				giving = giving+5;
			}else{
				if (Player.Player.kill>5){
					giving = giving + 2;
				}else{
					if (Player.Player.kill<5){
						giving = giving;
					}
				}
			}
		}

		PlayerPrefs.SetInt("SkillPoint", PlayerPrefs.GetInt("SkillPoint") + giving);
		if (PlayerPrefs.GetInt("SkillPoint")<0){PlayerPrefs.SetInt("SkillPoint", 0);}
	}
}
