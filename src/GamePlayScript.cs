/*
 * A plain component holding a position, a step range, an alive flag and two byte counters.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour{
    public float CoordinateX;
    public bool alive;
    public float minstep;
    public float maxstep;
    public byte clicktodie;
    public byte timetokill;
}
