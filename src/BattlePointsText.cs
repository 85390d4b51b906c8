/*
 * Shows the saved battle-point total in a UI Text, reading the integer from PlayerPrefs every
 * frame and redrawing it with comma group separators and no decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class BattlePointsText : MonoBehaviour
{
    public double BattlePointsInt;
    public Text Text;
    /// <summary>
    /// Private copy of the en-US number format; Start sets comma grouping and zero decimals before
    /// Update formats with it, so 1234567 is drawn as 1,234,567.
    /// </summary>
    NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

    // Start is called before the first frame update
    void Start()
    {
        nfi.NumberGroupSeparator = ",";
        nfi.NumberDecimalDigits = 0;
        // An empty label is replaced by "0"; otherwise its text is parsed into the field.
        if (Text.text != string.Empty)
        {
            BattlePointsInt = System.Convert.ToDouble(Text.text);
            
        }
        else
        {
            Text.text = "0";
        }
    }

    // Update is called once per frame
    void Update()
    {
        Text.text = PlayerPrefs.GetInt("BattlePoints").ToString();
        if (Text.text != string.Empty)
        {
            BattlePointsInt = System.Convert.ToDouble(Text.text);
            Text.text = BattlePointsInt.ToString("N", nfi);
        }
        else
        {
            Text.text = "0";
        }
        

    }
}
