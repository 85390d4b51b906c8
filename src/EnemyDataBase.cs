/*
 * Holds the serialized state of the simulated opponents. On Start it gives the first 99 entries
 * random positions, steps, zone timers, health and skill, which EnemyGamePlay then updates.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Enemy {
	/* Game Play */
	public float coordinatex;
	public float toZone;
	public float minstep;
	public float maxstep;
	public float timetodeath;
	public float maxtimetodeath;
	public float EnemyKillHP;
	public float MaxEnemyKillHP;
	public bool inzone;
	public bool inPanel;
	public bool timerbool;
	public bool alive;
	public int clicktodie;
	public int SkillEnemy;
	public int kill;
	public int clicktodieplayer;
	public int timetokillplayer;
}


public class EnemyDatabase : MonoBehaviour {
	public List<Enemy> Enemy = new List<Enemy>();

	public GameObject[] original;

	public Transform parent;

	public string prefab_teg;

	public void Start() {
		// The list must already hold at least 99 entries from the inspector. Integer Random.Range
		// excludes its maximum, so maxstep is 3 or 4, timetodeath is 5 to 19 and SkillEnemy is 1
		// to 4999.
		for (int i = 0; i < 99; i++){
			this.Enemy[i].coordinatex = Random.Range(0f, 2000f);
			this.Enemy[i].minstep = 0f;
			this.Enemy[i].maxstep = UnityEngine.Random.Range(3, 5);

			this.Enemy[i].timetodeath = Random.Range(5, 20);
			this.Enemy[i].inPanel = false;
			this.Enemy[i].timerbool = false;

			// The Max copies are the caps that timers and health are later refilled up to.
			this.Enemy[i].maxtimetodeath = this.Enemy[i].timetodeath;

			this.Enemy[i].alive = true;

			this.Enemy[i].clicktodie = Random.Range(10, 20);
			this.Enemy[i].EnemyKillHP = Random.Range(10,30);

			this.Enemy[i].MaxEnemyKillHP = this.Enemy[i].EnemyKillHP;

			this.Enemy[i].SkillEnemy = UnityEngine.Random.Range(1,5000);


			this.Enemy[i].clicktodieplayer = Random.Range(1,30);

			if (this.Enemy[i].clicktodieplayer>20){
				this.Enemy[i].timetokillplayer = UnityEngine.Random.Range(10,20);
			}else{
				this.Enemy[i].timetokillplayer = UnityEngine.Random.Range(7,10);
			}
 
			this.Enemy[i].kill = 0;
		}
	}
}
