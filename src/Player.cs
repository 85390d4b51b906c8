/*
 * Serializable player state: position, step range, alive and zone flags, timer, skill and kill
 * count.
 */
using UnityEngine;

[System.Serializable]
public class Player {
	/* Game Play */
	public float coordinatex;
	public float minstep;
	public float maxstep;
	public float step;
	public bool  alive;
	public bool  inzone;
	public int   timetodeath;
	public int   SkillPlayer;
	public int   kill;
}
