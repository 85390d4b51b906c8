/*
 * Runs a safe zone on a 0–2000 line through five stages, each a wait countdown followed by a
 * shrink. preddownsizezone and predupsizezone hold the current zone, downsizezone and upsizezone
 * the next target; during a shrink the moving pair steps from current to target in
 * secondsizeblezone equal steps while a panel graphic widens. When the steps run out, the target
 * becomes current, a smaller target is drawn inside it, and RatioZonePlayer is cleared so
 * PlayerGamePlay rescales its marker. After the fifth shrink Numberzone reaches 6 and Update stops
 * changing anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zone : MonoBehaviour {
    /// <summary>
    /// Seconds left in the wait countdown; -1 marks the shrink phase.
    /// </summary>
    public float secondzone;
    /// <summary>
    /// Sub-second accumulator used by both the wait countdown and the shrink steps.
    /// </summary>
    public float milisecondzone;
    public float sizezone;
    public float centerzone;
    public float predupsizezone;
    public float preddownsizezone;
    /// <summary>
    /// Edges that move inward during a shrink; PlayerGamePlay measures damage against these.
    /// </summary>
    public float movingpredupsizezone;
    public float movingpreddownsizezone;
    public float upsizezone;
    public float downsizezone;
    /// <summary>
    /// Centre of the target zone; the target bounds are this value plus and minus half the stage
    /// width.
    /// </summary>
    public float centerradiuszone;
    public Text Timerbluezone;
    public Text NumberZoneText;
    public int Numberzone;
    public float milisecondsizeblezone;
    /// <summary>
    /// Remaining shrink steps; reaching 0 commits the target zone.
    /// </summary>
    public float secondsizeblezone;
    /// <summary>
    /// Distance each moving edge travels per step, fixed when a shrink begins.
    /// </summary>
    public float plusupsizezone;
    public float plusdownsizezone;
    /// <summary>
    /// True once the step sizes for the current shrink are computed; cleared on each new stage.
    /// </summary>
    public bool plusbool;
    //Изменения уменьшения центра зоны
    public GameObject MovingBlueZoneCenter;
    public float MovingBlueZoneCenterFloat;
    public float MovingBlueZoneCenterXfloat;
    public float RatioCoordZoneOnPanel;
    public bool RatioZonePlayer;
    public bool staybool;
    // Use this for initialization
    void Start () {
        plusbool = false;
        secondzone = 30;
        milisecondzone = 0;
        predupsizezone = 2000;
        preddownsizezone = 0;
        movingpreddownsizezone = 0;
        movingpredupsizezone = 2000;
        sizezone = 2000;
        milisecondsizeblezone = 0;
        secondsizeblezone = 30;
        // First target is 1500 wide with its centre in 750–1250, so it lies within 0–2000: for
        // centre 900, bounds 150 and 1650.
        centerradiuszone = Random.Range(750f, 1250f);
        upsizezone = centerradiuszone + 750;
        downsizezone = centerradiuszone - 750;
        Timerbluezone.text = secondzone.ToString();
        Numberzone = 1;
        NumberZoneText.text = Numberzone.ToString()+"/5";
        centerzone = ((upsizezone - downsizezone) / 2) + downsizezone;
        RatioZonePlayer = false;
        staybool = true;

        // Resets the panel graphic to its starting scale and position; the commit block does the
        // same for each stage.
        MovingBlueZoneCenter.GetComponent<Transform>().localScale = new Vector3(140, 97,0);
        MovingBlueZoneCenter.GetComponent<Transform>().localPosition = new Vector3(-341, 0.3f,0);
    }
	
	// Update is called once per frame
	void Update () {
        //Номер и статус зоны
        if (Numberzone <= 5)
        {
            if (staybool == true)
            {
                staybool = false;
            }
            NumberZoneText.text = Numberzone.ToString() + "/5";
        if (secondzone > 0)
            {
                //Таймер признака движения зоны
                Timerbluezone.text = secondzone.ToString();
                Timerbluezone.color = new Color32(8, 9, 133, 255);
                milisecondzone += Time.deltaTime;
                if (milisecondzone >= 1)
                {
                    secondzone -= 1;
                    Timerbluezone.text = secondzone.ToString();
                    milisecondzone = 0;

                }
            }
            else
            {
                secondzone = -1;
                milisecondsizeblezone = 0;
            }
            // Shrink phase runs while secondzone is -1 and steps remain.
            if (secondzone == -1 && secondsizeblezone > 0)
            {
                if (!plusbool)
                {
                    //Отклонения по х 
                    plusupsizezone = (predupsizezone - upsizezone) / secondsizeblezone;
                    // Step sizes let each moving edge cover its full gap in secondsizeblezone
                    // steps. Example: predupsizezone 2000, upsizezone 1650 and 30 steps give
                    // 350/30 ≈ 11.67 per step.
                    plusdownsizezone = (downsizezone - preddownsizezone) / secondsizeblezone;
                    //Планирование на шагающий центр
                    MovingBlueZoneCenterFloat = (640-321)/ secondsizeblezone;
                    // Over a full shrink the graphic's x scale grows by 1986 and its x position by
                    // 319 in total, whatever the step count.
                    MovingBlueZoneCenterXfloat = (2306- 320) / secondsizeblezone;
                    plusbool = true;


                }
                //Зона без движения
                Timerbluezone.text = "!";
                Timerbluezone.color = new Color32(230, 0, 0, 255);
                //ШАГ ЗОНЫ
                milisecondzone += Time.deltaTime;
                if (milisecondzone >= 1)
                {
                    MovingBlueZoneCenter.GetComponent<Transform>().localScale += new Vector3(MovingBlueZoneCenterXfloat, 0, 0);
                    MovingBlueZoneCenter.GetComponent<Transform>().localPosition += new Vector3(MovingBlueZoneCenterFloat, 0,0);
                    // Compares the committed bounds, not the moving ones, so every step adds the
                    // same distance; when the edges already coincide the moving edge is set to the
                    // target directly.
                    if (preddownsizezone < downsizezone)
                    {
                        movingpreddownsizezone += plusdownsizezone;
                    }
                    else
                    {
                        if (preddownsizezone >= downsizezone)
                        {
                            movingpreddownsizezone = downsizezone;
                        }
                    }
                    if (predupsizezone > upsizezone)
                    {
                        movingpredupsizezone -= plusupsizezone;
                    }
                    else
                    {
                        if (predupsizezone <= upsizezone)
                        {
                            movingpredupsizezone = upsizezone;
                        }
                    }
                    secondsizeblezone -= 1;
                    milisecondzone = 0;
                }

            }
            else
            {
                // Commit: the target becomes the current zone once all shrink steps are used.
                if (secondsizeblezone <= 0)
                {
                    //Закрепляем данные при покое
                    preddownsizezone = downsizezone;
                    predupsizezone = upsizezone;
                    sizezone = upsizezone - downsizezone;
                    centerzone = (sizezone / 2) + downsizezone;
                    //Нахождение новой зоны
                    if (Numberzone == 1)
                    {
                        // Each new target lies inside the committed zone: width 1500 becomes 1000
                        // with the centre between downsizezone + 500 and upsizezone − 500, so for
                        // bounds 150–1650 the centre falls in 650–1150.
                        centerradiuszone = Random.Range(upsizezone - 500, downsizezone + 500);
                        upsizezone = centerradiuszone + 500;
                        downsizezone = centerradiuszone - 500;
                        secondsizeblezone = 25;
                        secondzone = 25;
                    }
                    if (Numberzone == 2)
                    {
                        // Later stages shrink widths to 500, 100 and 50, with wait and shrink
                        // times of 20, 15 and 5.
                        centerradiuszone = Random.Range(upsizezone - 250, downsizezone + 250);
                        upsizezone = centerradiuszone + 250;
                        downsizezone = centerradiuszone - 250;
                        secondsizeblezone = 20;
                        secondzone = 20;
                    }
                    if (Numberzone == 3)
                    {
                        centerradiuszone = Random.Range(upsizezone - 50, downsizezone + 50);
                        upsizezone = centerradiuszone + 50;
                        downsizezone = centerradiuszone - 50;
                        secondsizeblezone = 15;
                        secondzone = 15;
                    }
                    if (Numberzone == 4)
                    {
                        centerradiuszone = Random.Range(upsizezone - 25, downsizezone + 25);
                        upsizezone = centerradiuszone + 25;
                        downsizezone = centerradiuszone - 25;
                        secondsizeblezone = 5;
                        secondzone = 5;
                    }
                    milisecondzone = 0;
                    // Numberzone 5 has no branch, so after the fifth commit no target is drawn,
                    // secondsizeblezone stays 0, and Numberzone 6 stops Update.
                    Numberzone += 1;
                    plusbool = false;
                    sizezone = upsizezone - downsizezone;
                    //Уcтановка зоны
                    RatioZonePlayer = false;
                    staybool = true;
                    MovingBlueZoneCenter.GetComponent<Transform>().localScale = new Vector3(140, 97, 0);
                    MovingBlueZoneCenter.GetComponent<Transform>().localPosition = new Vector3(-341, 0.3f, 0);
                    // Moving edges restart at the newly committed zone bounds.
                    movingpreddownsizezone = preddownsizezone;
                    movingpredupsizezone = predupsizezone;

                }

            }
        }
    }
}
