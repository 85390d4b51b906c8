/*
 * Shows the saved dollar balance in a UI Text, reading the float from PlayerPrefs every frame and
 * redrawing it with comma grouping and two decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class DollarsScript : MonoBehaviour
{
    public double DollarsInt;
    public Text Text;
    NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

    // Start is called before the first frame update
    void Start()
    {
        nfi.NumberGroupSeparator = ",";
        // Two decimals means a stored 1234.5 is drawn by the "N" format in Update as 1,234.50.
        nfi.NumberDecimalDigits = 2;
        if (Text.text != string.Empty)
        {
            DollarsInt = System.Convert.ToDouble(Text.text);
        }
        else
        {
            Text.text = "0";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The float is turned into text and parsed back to a double before formatting.
        Text.text = PlayerPrefs.GetFloat("Dollars").ToString();
        if (Text.text != string.Empty)
        {
            DollarsInt = System.Convert.ToDouble(Text.text);
            Text.text = DollarsInt.ToString("N",nfi);
        }
        else
        {
            Text.text = "0";
        }
        
    }
}
