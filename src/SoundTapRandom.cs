/*
 * Picks a tap sound name once: "M4" for rolls 51–99, "AKM" for 1–50.
 */
using UnityEngine;

public class SoundTapRandom : MonoBehaviour
{
    public string SoundTap;
    // Use this for initialization
    void Start()
    {
        if (Random.Range(1, 100) > 50)
        {
            SoundTap = "M4";
        }
        else
        {
            SoundTap = "AKM";
        }
    }
}
