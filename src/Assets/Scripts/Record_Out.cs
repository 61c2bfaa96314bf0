/*
 * Each frame shows the stored best time in whole seconds (for example, 42.7 as "43 sec"), or "-"
 * when none exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class Record_Out : MonoBehaviour
{
    public Text recText;
    public float rec;
    void Start()
    {

    }

    void Update()
    {
        if (PlayerPrefs.HasKey("saverecord"))
        {
            recText.text = PlayerPrefs.GetFloat("saverecord").ToString("f0") + " sec";
        }
        else
        {
            recText.text = "-";
        }
    }
}
