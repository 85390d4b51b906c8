/*
 * Simulates the 99 opponents held in EnemyDatabase with three coroutines that Start launches
 * together. Every 5 seconds, RunEnemy moves each living opponent toward the range read from Zone
 * and drains or refills its timer. Also every 5 seconds, CheckEnemyKillEnemy lets nearby opponents
 * trade shots. Every half second, CheckAliveEnemy counts the dead and updates the alive display.
 * They share only the per-entry alive, timetodeath, EnemyKillHP and kill fields, and none of them
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemyGamePlay : MonoBehaviour{
	public Zone Zone;
	public EnemyDatabase Enemy;
    public Text TextNumberEnemy;
    public Animator TextNumberAnim;
    /// <summary>
    /// This is the loop counter of RunEnemy; the loop in Start uses its own local instead.
    /// </summary>
    public int i;
    public int[] NumberEnemyAlive;
	public int[] NumberAliveTest;
	public int NumberAlive;
	public int NumberAlivePlayer;
	public int NumberAlivePlayerCheck;
	public int AllKills;
	public int ZoneKills;
	public int PlayerEnemyKill;
	public int SkillDifference;
	public int ShotHP;
	public float milisecenemy;
	// Use this for initialization
	void Start () {
		// Seeds NumberAliveTest with each index as its value, so a later match against
		// NumberEnemyAlive can zero it.
		for (int i = 0; i < 99; i++){
			NumberAliveTest [i] = i;
		}


		StartCoroutine (RunEnemy ());
		StartCoroutine (CheckEnemyKillEnemy());
		StartCoroutine (CheckAliveEnemy());
	}

	void Update () {

	}
	/* Main funnction of the game!!!! */
	IEnumerator RunEnemy(){ // <===|| RUNING ENEMY||===>
		while (true) {
			i = 0;
			while (i < 99){
				if (Enemy.Enemy [i].alive == true) {
					// Outside the range between downsizezone and upsizezone, an opponent steps
					// back toward it by a random amount between minstep and maxstep.
					if (Enemy.Enemy [i].coordinatex > Zone.upsizezone) {
						Enemy.Enemy [i].coordinatex = Enemy.Enemy [i].coordinatex - Random.Range(Enemy.Enemy[i].minstep,Enemy.Enemy[i].maxstep);
					}
					if (Enemy.Enemy [i].coordinatex < Zone.downsizezone) {
						Enemy.Enemy [i].coordinatex = Enemy.Enemy [i].coordinatex + Random.Range(Enemy.Enemy[i].minstep,Enemy.Enemy[i].maxstep);
					}
					// Only strictly inside the range is the timer switched off and a random step
					// taken either way. An opponent moved inward above can also take this step in
					// the same pass.
					if (Enemy.Enemy [i].coordinatex > Zone.downsizezone && Enemy.Enemy [i].coordinatex < Zone.upsizezone) {
						Enemy.Enemy [i].timerbool = false;
						if (Random.Range (0, 1000) >= 500) {
							Enemy.Enemy [i].coordinatex = Enemy.Enemy [i].coordinatex + Random.Range(Enemy.Enemy[i].minstep,Enemy.Enemy[i].maxstep);
						} else {
							Enemy.Enemy [i].coordinatex = Enemy.Enemy [i].coordinatex - Random.Range(Enemy.Enemy[i].minstep,Enemy.Enemy[i].maxstep);
						}
					}

					// Beyond the moving bounds the timer switches on; between those bounds and the
					// zone it keeps its previous state.
					if (Enemy.Enemy [i].coordinatex < Zone.movingpreddownsizezone) {
						Enemy.Enemy [i].timerbool = true;
					}

					if (Enemy.Enemy [i].coordinatex > Zone.movingpredupsizezone) {
						Enemy.Enemy [i].timerbool = true;
					}

					// The drain grows with Numberzone, from 1 per pass in zone 1 to 2.5 in zone 6;
					// any other value drains nothing.
					if (Enemy.Enemy [i].timerbool == true) {
                        if (Zone.Numberzone == 1)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 1;
                        }
                        if (Zone.Numberzone == 2)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 1.25f;
                        }
                        if (Zone.Numberzone == 3)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 1.5f;
                        }
                        if (Zone.Numberzone == 4)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 1.75f;
                        }
                        if (Zone.Numberzone == 5)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 2;
                        }
                        if (Zone.Numberzone == 6)
                        {
                            Enemy.Enemy[i].timetodeath = Enemy.Enemy[i].timetodeath - 2.5f;
                        }
                    } else {
						// With the timer off, it refills by 0.25 per pass up to maxtimetodeath.
						Enemy.Enemy [i].timetodeath = Enemy.Enemy [i].timetodeath + 0.25f;
						if (Enemy.Enemy [i].timetodeath > Enemy.Enemy [i].maxtimetodeath) {
							Enemy.Enemy [i].timetodeath = Enemy.Enemy [i].maxtimetodeath;
						}
					}

					if (Enemy.Enemy [i].timetodeath <= 0) {
						Enemy.Enemy [i].alive = false;
					}
				}
				milisecenemy = 0;
				i++;
			}
			yield return new WaitForSeconds(5f);
		}
	}

	IEnumerator CheckEnemyKillEnemy(){
		while (true) {
			// Every ordered pair of living opponents within 25 units is tried, so each close pair
			// fights twice per pass. An opponent killed earlier in the pass is skipped afterward.
			for (int x = 0; x < 99; x++) {
				for (int y = 0; y < 99; y++) {
					if (x != y && Enemy.Enemy [x].alive == true && Enemy.Enemy [y].alive == true) {
						if ((Enemy.Enemy [x].coordinatex + 25) >= (Enemy.Enemy [y].coordinatex) && (Enemy.Enemy [x].coordinatex - 25) <= (Enemy.Enemy [y].coordinatex)) {
							if (Enemy.Enemy [x].SkillEnemy > Enemy.Enemy [y].SkillEnemy) {
								SkillDifference = Enemy.Enemy [x].SkillEnemy - Enemy.Enemy [y].SkillEnemy;
								// The stronger side hits when a roll of 1 to 14999 beats 7500
								// minus the skill gap. A gap of 1000 needs above 6500, about 57
								// percent; otherwise the weaker side hits.
								if (UnityEngine.Random.Range(1,15000) > 7500-SkillDifference){
									// A hit removes 1 health only on rolls 51 to 99, which is 49
									// chances in 100.
									if (UnityEngine.Random.Range(0,100) > 50){
										ShotHP = 1;
									}else{
										ShotHP = 0;
									}
									Enemy.Enemy [y].EnemyKillHP = Enemy.Enemy [y].EnemyKillHP - ShotHP;
									if (Enemy.Enemy[y].EnemyKillHP<=0){
										Enemy.Enemy [y].alive = false;
										Enemy.Enemy [x].kill = Enemy.Enemy [x].kill + 1;
									}else{
										// A survivor heals on 49 of 250 rolls, by 1 to 7, capped
										// at MaxEnemyKillHP.
										if (UnityEngine.Random.Range(0,250) > 200){
											int HPAddEnPow = UnityEngine.Random.Range(1,8);
											Enemy.Enemy[y].EnemyKillHP = Enemy.Enemy[y].EnemyKillHP+HPAddEnPow;
											if (Enemy.Enemy[y].EnemyKillHP>Enemy.Enemy[y].MaxEnemyKillHP){
												Enemy.Enemy[y].EnemyKillHP = Enemy.Enemy [y].MaxEnemyKillHP;
											}
										}
									}
								}else{
									if (UnityEngine.Random.Range(0,100) > 50){
										ShotHP = 1;
									}else{
										ShotHP = 0;
									}
									Enemy.Enemy [x].EnemyKillHP = Enemy.Enemy [x].EnemyKillHP - ShotHP;
									if (Enemy.Enemy[x].EnemyKillHP<=0){
										Enemy.Enemy [x].alive = false;
										Enemy.Enemy [y].kill = Enemy.Enemy [y].kill + 1;
									}else{
										if (UnityEngine.Random.Range(0,250) > 200){
											int HPAddEnPow = UnityEngine.Random.Range(1,8);
											Enemy.Enemy[x].EnemyKillHP = Enemy.Enemy[x].EnemyKillHP+HPAddEnPow;
											if (Enemy.Enemy[x].EnemyKillHP>Enemy.Enemy[x].MaxEnemyKillHP){
												Enemy.Enemy[x].EnemyKillHP = Enemy.Enemy [x].MaxEnemyKillHP;
											}
										}
									}

								}
							} else {
								// Here y is stronger or equal. With equal skill the gap is 0, and
								// x is hit on 7499 of 14999 rolls.
								SkillDifference = Enemy.Enemy [y].SkillEnemy - Enemy.Enemy [x].SkillEnemy;
								if (UnityEngine.Random.Range(1,15000) > 7500-SkillDifference){
									if (UnityEngine.Random.Range(0,100) > 50){
										ShotHP = 1;
									}else{
										ShotHP = 0;
									}
									Enemy.Enemy [x].EnemyKillHP = Enemy.Enemy [x].EnemyKillHP - ShotHP;
									if (Enemy.Enemy[x].EnemyKillHP<=0){
										Enemy.Enemy [x].alive = false;
										Enemy.Enemy [y].kill = Enemy.Enemy [y].kill + 1;
									}else{
										if (UnityEngine.Random.Range(0,250) > 200){
											int HPAddEnPow = UnityEngine.Random.Range(1,8);
											Enemy.Enemy[x].EnemyKillHP = Enemy.Enemy[x].EnemyKillHP+HPAddEnPow;
											if (Enemy.Enemy[x].EnemyKillHP>Enemy.Enemy[x].MaxEnemyKillHP){
												Enemy.Enemy[x].EnemyKillHP = Enemy.Enemy [x].MaxEnemyKillHP;
											}
										}
									}

								}else{
									if (UnityEngine.Random.Range(0,100) > 50){
										ShotHP = 1;
									}else{
										ShotHP = 0;
									}
									Enemy.Enemy [y].EnemyKillHP = Enemy.Enemy [y].EnemyKillHP - ShotHP;
									if (Enemy.Enemy[y].EnemyKillHP<=0){
										Enemy.Enemy [y].alive = false;
										Enemy.Enemy [x].kill = Enemy.Enemy [x].kill + 1;
									}else{
										if (UnityEngine.Random.Range(0,250) > 200){
											int HPAddEnPow = UnityEngine.Random.Range(1,8);
											Enemy.Enemy[y].EnemyKillHP = Enemy.Enemy[y].EnemyKillHP+HPAddEnPow;
											if (Enemy.Enemy[y].EnemyKillHP>Enemy.Enemy[y].MaxEnemyKillHP){
												Enemy.Enemy[y].EnemyKillHP = Enemy.Enemy [y].MaxEnemyKillHP;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(5f);
		}
	}
	IEnumerator CheckAliveEnemy(){
		while (true) {
			ZoneKills = 0;
			AllKills = 0;
			PlayerEnemyKill = 0;
			// Counts the dead into NumberAlivePlayerCheck, plus those whose timer ran out, whose
			// health is exactly zero, and whose clicktodieplayer is zero.
			for (int x = 0; x < 99; x++) { //For checking 
				if (Enemy.Enemy [x].alive == false) {
					NumberAlivePlayerCheck++;
				}
				if (Enemy.Enemy [x].timetodeath <= 0) {
					ZoneKills = ZoneKills + 1;
				}
				if (Enemy.Enemy [x].EnemyKillHP == 0) {
					AllKills = AllKills + 1;
				}
				if (Enemy.Enemy [x].clicktodieplayer == 0) {
					PlayerEnemyKill = PlayerEnemyKill + 1;
				}
			}
			// The display changes only when the dead count rose since the last pass. 100 minus the
			// dead counts 99 opponents plus the player, so 4 dead shows 96.
			if (NumberAlivePlayerCheck > 0) {
				if (NumberAlivePlayer < NumberAlivePlayerCheck) {
					TextNumberEnemy.text = (100-NumberAlivePlayerCheck).ToString();
					TextNumberAnim.SetBool("DieEnemy", true);
				}
			}
			NumberAlivePlayer = NumberAlivePlayerCheck;
			NumberAlivePlayerCheck = 0;

			// For each index, scans NumberEnemyAlive up to its first zero and zeroes
			// NumberAliveTest there if its value appears. Both arrays need at least 100 entries.
			for (int x = 0; x<100; x++){
				for (int y = 0; y<100; y++){
					if (NumberEnemyAlive[y]!=0){
						if (NumberAliveTest [x]==NumberEnemyAlive[y]){
							NumberAliveTest [x]=0;
						}	
					}else{
						break;
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
