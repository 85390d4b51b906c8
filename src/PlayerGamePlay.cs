/*
 * Moves the player along a single coordinate toward a shrinking safe zone, and tracks nearby
 * enemies and the two ways to die. Start randomizes the player and launches three coroutines, each
 * resuming about once per frame. Update and the run-button handler both map the coordinate onto a
 * 634-unit-wide panel marker and share Zone.RatioCoordZoneOnPanel, which Update recomputes only
 * while Zone.RatioZonePlayer is false. CheckEnemy shows and removes enemy icons within 25 units
 * and counts kills, CheckPlayerOnZone drains sectodie outside the zone's moving bounds, and
 * CheckDie kills the player when a shown enemy's timer text reads 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayerGamePlay : MonoBehaviour
{
    /// <summary>
    /// Player state read and written here; coordinatex starts in 0–2000, the same span as the
    /// zone's initial outer bounds.
    /// </summary>
    public Player Player;
    /// <summary>
    /// Supplies the bound pairs: preddownsizezone and predupsizezone are the current outer zone,
    /// downsizezone and upsizezone the next target, and the moving pair the edges that close in
    /// during a shrink.
    /// </summary>
    public Zone Zone;

    /// <summary>
    /// Enemy.Enemy is read by index 0–98, so it must hold at least 99 entries, parallel to
    /// EnemyPlayers.
    /// </summary>
    public EnemyDatabase Enemy;

    public GameObject PlayerMark;
    public GameObject RunButton;
    public GameObject DieZonePanel;
    public GameObject EnemyPlayersPrefab;
    /// <summary>
    /// Icon instances indexed like Enemy.Enemy; an entry stays null until that enemy first comes
    /// within 25 units, and the array needs at least 99 slots.
    /// </summary>
    public GameObject[] EnemyPlayers;
    //TapToKillEnemy
    public GameObject TapToKillEnemy;
    //TimeToDieEnemy
    public GameObject TimeToDieEnemy;
    //MusicRun
    public GameObject MusicRun;
    //MusicDie
    public GameObject MusicDie;
    //Animator RunButton
    public Transform parentEnemy;
    public Animator RunButtonanim;
    //Animator DieButton
    public Animator DieZonePanelAnim;
    public Animator GamePanelAnim;

    public Text SecToDieText;
    public Text PlayerKillText;

    /// <summary>
    /// Offset of the player inside the current band, scaled so a full band spans 0–634 panel units;
    /// 317 is the panel centre.
    /// </summary>
    public float PlayerPositionOnPanel;

    /// <summary>
    /// Accumulates time outside the zone; each time it reaches 1, sectodie drops by one and this
    /// resets to 0.
    /// </summary>
    public float milisectodie;
    /// <summary>
    /// Accumulates time inside the zone; every 20 seconds it restores one second of sectodie.
    /// </summary>
    public float milisecheal;

    /// <summary>
    /// Seconds the player can still survive outside the zone, kept within 0–30.
    /// </summary>
    public float sectodie = 30;

    public bool animdie;

    /// <summary>
    /// Set true when the player is seen strictly between downsizezone and upsizezone.
    /// </summary>
    public bool inzone;

    void Start()

    {
        //Player
        Player.alive = true;
        Player.coordinatex = Random.Range(0f, 2000f);
        Player.minstep = 0;
        // maxstep is drawn once, so every run step for this player is a random float between 0 and
        // this value.
        Player.maxstep = Random.Range(3f, 6f);
        Player.step = 0;
        Player.kill = 0;
        inzone = false;
        animdie = false;
        // Each coroutine loops forever and yields between passes, so all three poll roughly once
        // per frame.
        StartCoroutine(CheckEnemy());
        StartCoroutine(CheckPlayerOnZone());
        StartCoroutine(CheckDie());
        sectodie = 30;
        milisectodie = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The band mapping runs only until a ratio is set for this zone stage; Zone clears
        // RatioZonePlayer at start and whenever it picks a new target, which forces a recompute.
        if (!Zone.RatioZonePlayer)
        {
            // Outside the current outer bounds the marker is parked at the left edge (-340) and
            // the flag stays false, so the check repeats next frame.
            if (Player.coordinatex < Zone.preddownsizezone || Player.coordinatex > Zone.predupsizezone)
            {
                PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-340, 18, 0);
            }

            else if (Player.coordinatex < Zone.downsizezone)
            {
                // Lower band, between preddownsizezone and downsizezone, is scaled to 634 units.
                // Example: bounds 0 and 500 give 1.268, so a coordinate of 250 maps to 317 and the
                // marker lands at x 0.
                Zone.RatioCoordZoneOnPanel = (634 / (Zone.downsizezone - Zone.preddownsizezone));
                Zone.RatioZonePlayer = true;
                PlayerPositionOnPanel = (Player.coordinatex - Zone.preddownsizezone) * Zone.RatioCoordZoneOnPanel;
                inzone = false;
                // Shifts the 0–634 offset to a centred −317…317 range; both branches amount to
                // PlayerPositionOnPanel − 317.
                if (PlayerPositionOnPanel > 317)
                {
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(PlayerPositionOnPanel - 317, 18, 0);
                }
                else
                {
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(317 - PlayerPositionOnPanel), 18, 0);

                }

            }


            else if (Player.coordinatex > Zone.upsizezone)
            {
                // Upper band, between upsizezone and predupsizezone; the offset is measured from
                // upsizezone, so it is 0 at the target edge.
                Zone.RatioCoordZoneOnPanel = (634 / (Zone.predupsizezone - Zone.upsizezone));
                Zone.RatioZonePlayer = true;
                PlayerPositionOnPanel = (Player.coordinatex - Zone.upsizezone) * Zone.RatioCoordZoneOnPanel;
                inzone = false;
                if (PlayerPositionOnPanel > 317)
                {
                    // Mirrored mapping: the marker sits at 317 − offset, so +317 at upsizezone and
                    // −317 at predupsizezone.
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(PlayerPositionOnPanel - 317), 18, 0);
                }
                else
                {
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(PlayerPositionOnPanel - 317), 18, 0);
                }
            }
            else if (Player.coordinatex > Zone.downsizezone && Player.coordinatex < Zone.upsizezone)
            {
                // Inside the target zone the marker is parked at the right edge (340). A
                // coordinate exactly equal to downsizezone or upsizezone matches no branch, so the
                // check repeats next frame.
                PlayerMark.GetComponent<Transform>().localPosition = new Vector3(340, 18, 0);
                Zone.RatioZonePlayer = true;
                inzone = true;
            }
        }
    }

    /// <summary>
    /// Unity calls this when a click is released over the collider it began on; only an object
    /// named "RunButton" reacts, moving the player one random step toward the zone.
    /// </summary>
    void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "RunButton":
                // The run sound plays only when the stored "Sound" preference is "On", and is not
                // restarted while it is still playing.
                if (PlayerPrefs.GetString("Sound") == "On")
                {
                    if (!MusicRun.GetComponent<AudioSource>().isPlaying)
                    {
                        MusicRun.GetComponent<AudioSource>().Play();
                    }
                }
                RunButtonanim.SetBool("Click", true);
                // Step is drawn between minstep, set to 0 in Start, and maxstep.
                Player.step = Random.Range(Player.minstep, Player.maxstep);
                //Проверка на вход в блу зону/////////////////////////

                if (Player.coordinatex < Zone.downsizezone)
                {
                    // Left of the target zone the player always moves right, toward it.
                    Player.coordinatex += Player.step;
                }
                else
                {
                    // Within 12 units of the target centre the direction is a coin flip:
                    // Random.Range(0, 1000) yields 0–999, so 500 of the 1000 values step right.
                    if (Player.coordinatex > Zone.downsizezone && Player.coordinatex < Zone.upsizezone && Player.coordinatex + 12 > Zone.centerradiuszone && Player.coordinatex - 12 < Zone.centerradiuszone)
                    {
                        if (Random.Range(0, 1000) >= 500)
                        {
                            Player.coordinatex += Player.step;
                        }
                        else
                        {
                            Player.coordinatex -= Player.step;
                        }
                    }
                    else
                    {
                        // Otherwise the player steps toward centerradiuszone: right when more than
                        // 12 below it, left when more than 12 above it.
                        if (Player.coordinatex + 12 < Zone.centerradiuszone)
                        {
                            Player.coordinatex += Player.step;
                        }
                        else
                        {
                            if (Player.coordinatex - 12 > Zone.centerradiuszone)
                            {
                                Player.coordinatex -= Player.step;
                            }
                            else
                            {
                                if (Player.coordinatex > Zone.upsizezone)
                                {
                                    Player.coordinatex -= Player.step;
                                }
                            }
                        }
                    }
                }

                // After the move, the marker is refreshed with the same bands as Update, but using
                // the ratio Update last computed.
                if (Player.coordinatex < Zone.preddownsizezone || Player.coordinatex > Zone.predupsizezone)
                {
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-340, 18, 0);
                }

                // This handler only sets inzone to true; Update's band branches are what set it
                // false.
                if (Player.coordinatex > Zone.downsizezone && Player.coordinatex < Zone.upsizezone)
                {
                    inzone = true;
                    PlayerMark.GetComponent<Transform>().localPosition = new Vector3(340, 18, 0);
                }

                if (Player.coordinatex > Zone.preddownsizezone && Player.coordinatex < Zone.downsizezone)
                {
                    // RatioCoordZoneOnPanel is one shared value, computed by Update from whichever
                    // band the player was in when it last ran.
                    PlayerPositionOnPanel = (Player.coordinatex - Zone.preddownsizezone) * Zone.RatioCoordZoneOnPanel;
                    if (PlayerPositionOnPanel > 317)
                    {
                        PlayerMark.GetComponent<Transform>().localPosition = new Vector3(PlayerPositionOnPanel - 317, 18, 0);
                    }
                    else
                    {
                        PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(317 - PlayerPositionOnPanel), 18, 0);
                    }
                }
                // Same mirrored mapping as Update's upper band, measured from upsizezone.
                if (Player.coordinatex < Zone.predupsizezone && Player.coordinatex > Zone.upsizezone)
                {
                    PlayerPositionOnPanel = (Player.coordinatex - Zone.upsizezone) * Zone.RatioCoordZoneOnPanel;
                    if (PlayerPositionOnPanel > 317)
                    {
                        PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(PlayerPositionOnPanel - 317), 18, 0);
                    }
                    else
                    {
                        PlayerMark.GetComponent<Transform>().localPosition = new Vector3(-(PlayerPositionOnPanel - 317), 18, 0);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Each pass scans enemy slots 0–98 and keeps their panel icons in step with distance: an icon
    /// appears when an alive enemy is within 25 units, is removed once the enemy is farther, and a
    /// kill is scored when its tap text reads 0.
    /// </summary>
    IEnumerator CheckEnemy()
    {
        while (true)
        {
            for (int i = 0; i < 99; i++)
            {
                if (Enemy.Enemy[i].alive == true)
                {

                    // Entering range means the enemy is within 25 units of the player; inPanel
                    // stops the icon from being repositioned on every pass.
                    if ((Player.coordinatex + 25) >= Enemy.Enemy[i].coordinatex && (Player.coordinatex - 25) <= Enemy.Enemy[i].coordinatex && !Enemy.Enemy[i].inPanel)
                    {
                        // Unity objects compare equal to null once destroyed, so a slot whose icon
                        // was removed gets a fresh instance.
                        if (EnemyPlayers[i] == null)
                        {
                           EnemyPlayers[i] = Instantiate(EnemyPlayersPrefab, new Vector3(0, 0, 0), Quaternion.identity, parentEnemy);
                        }
                        // Enemies at or ahead of the player go on the left of the panel, those at
                        // or behind on the right; at equal coordinates both run and the right side
                        // wins. Integer Random.Range excludes the upper bound.
                        if (Player.coordinatex <= Enemy.Enemy[i].coordinatex)
                        {
                            EnemyPlayers[i].GetComponent<Transform>().localPosition = new Vector3(Random.Range(-343, -179), Random.Range(-105, 24), 0);
                        }
                        if (Player.coordinatex >= Enemy.Enemy[i].coordinatex)
                        {
                            EnemyPlayers[i].GetComponent<Transform>().localPosition = new Vector3(Random.Range(174, 343), Random.Range(-105, 24), 0);
                        }
                        Enemy.Enemy[i].inPanel = true;
                        // Labels start from clicktodieplayer and timetokillplayer; the kill check
                        // below and CheckDie read these texts back, so they compare strings.
                        EnemyPlayers[i].transform.Find("TapToKillText").gameObject.GetComponent<Text>().text = Enemy.Enemy[i].clicktodieplayer.ToString();
                        EnemyPlayers[i].transform.Find("TimeToDieText").gameObject.GetComponent<Text>().text = Enemy.Enemy[i].timetokillplayer.ToString();

                    }
                    // The icon is removed only when the enemy is more than 25 units away on its
                    // side; at equal coordinates neither branch runs.
                    if (Enemy.Enemy[i].inPanel)
                    {
                        if (Player.coordinatex < Enemy.Enemy[i].coordinatex)
                        {
                            if ((Player.coordinatex + 25) < Enemy.Enemy[i].coordinatex || !Enemy.Enemy[i].alive)
                            {
                                Enemy.Enemy[i].inPanel = false;
                                EnemyPlayers[i].SetActive(false);
                                Destroy(EnemyPlayers[i]);
                            }
                        }
                        if (Player.coordinatex > Enemy.Enemy[i].coordinatex)
                        {
                            if ((Player.coordinatex - 25) > Enemy.Enemy[i].coordinatex || !Enemy.Enemy[i].alive)
                            {
                                Enemy.Enemy[i].inPanel = false;
                                EnemyPlayers[i].SetActive(false);
                                Destroy(EnemyPlayers[i]);
                            }
                        }
                    }
                    if (EnemyPlayers[i] != null)
                    {
                        // A tap label of exactly "0" counts as a kill: the counter and kill text
                        // update, the first kill also sets FirstKill, and the enemy is marked dead
                        // so later passes skip it.
                        if (EnemyPlayers[i].transform.Find("TapToKillText").gameObject.GetComponent<Text>().text == "0")
                        {
                            Player.kill++;
                            if (Player.kill == 1)
                            {
                                GamePanelAnim.SetBool("FirstKill", true);
                            }
                            GamePanelAnim.SetBool("KillEnemy", true);
                            PlayerKillText.text = Player.kill.ToString();
                            Enemy.Enemy[i].alive = false;
                            Enemy.Enemy[i].clicktodieplayer = 0;
                            EnemyPlayers[i].SetActive(false);
                            Destroy(EnemyPlayers[i]);
                            Enemy.Enemy[i].inPanel = false;
                        }
                    }
                }
            }
            // WaitForSeconds(0) still yields, so the loop resumes on a later frame instead of
            // spinning.
            yield return new WaitForSeconds(0);
        }
    }
    IEnumerator CheckPlayerOnZone()
    {
        while (true)
        {
            // Uses the moving bounds, which close in during a shrink, so the player can fall
            // outside while the zone is still contracting.
            if (Player.coordinatex < Zone.movingpreddownsizezone || Player.coordinatex > Zone.movingpredupsizezone)
            {
                DieZonePanel.SetActive(true);
                DieZonePanelAnim.SetBool("Start", true);
                // Each full second accumulated costs one second of sectodie, and the reset drops
                // any overshoot past 1. From 30, about 30 seconds outside kill the player.
                milisectodie += Time.deltaTime;
                if (milisectodie >= 1)
                {
                    sectodie--;
                    if (sectodie <= 0)
                    {
                        sectodie = 0;
                        Player.alive = false;
                    }
                    milisectodie = 0;
                    SecToDieText.text = sectodie.ToString();
                }
                if (sectodie <= 0)
                {
                    sectodie = 0;
                    Player.alive = false;
                }
            }
            else
            {
                // Every 20 seconds inside restores one second, capped at 30. milisectodie is not
                // cleared here, so a partial second carries over to the next time outside.
                milisecheal += Time.deltaTime;
                if (milisecheal >= 20)
                {

                    sectodie++;
                    milisecheal = 0;
                    if (sectodie > 30)
                    {
                        sectodie = 30;
                    }
                    SecToDieText.text = sectodie.ToString();


                }
                // Sends the panel's animator toward its stop animation and hides the panel once
                // layer 0 reports the "Stay" state.
                DieZonePanelAnim.SetBool("Start", false);
                DieZonePanelAnim.SetBool("Stop", true);
                if (DieZonePanelAnim.GetCurrentAnimatorStateInfo(0).IsName("Stay"))
                {
                    DieZonePanel.SetActive(false);
                    animdie = false;
                }

            }
            yield return new WaitForSeconds(0);
        }

    }
    /// <summary>
    /// Each pass kills the player if any alive enemy's shown icon has its time label at "0"; the
    /// death sound plays only while Player.alive is still true, so it does not repeat on later
    /// passes.
    /// </summary>
    IEnumerator CheckDie()
    {
        while (true)
        {
            for (int i = 0; i < 99; i++)
            {
                if (Enemy.Enemy[i].alive == true)
                {
                    if (EnemyPlayers[i] != null)
                    {
                        if (EnemyPlayers[i].transform.Find("TimeToDieText").gameObject.GetComponent<Text>().text == "0")
                        {
                            if (Player.alive == true)
                            {
                                if (PlayerPrefs.GetString("Sound") == "On")
                                {
                                    MusicDie.GetComponent<AudioSource>().Play();
                                }
                            }
                            Player.alive = false;

                        }
                    }
                }
            }
            yield return new WaitForSeconds(0);
        }
    }

}
