/*
 * Counts elapsed seconds on screen. Once Player raises Save_Record, it stores the time as the best
 * record if it beats the saved one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer_script : MonoBehaviour
{
    public float timeStart;
    public Text timer;
    Player save_rec;
    void Start()
    {
        save_rec = GameObject.Find("FPSController").GetComponent<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        timer.text = "Time: " + timeStart.ToString("f0");
        timeStart += Time.deltaTime;
        if (save_rec.Save_Record == true)
        {
            // GetFloat returns 0 for a missing key, so the first record is saved through the
            // HasKey check.
            if (timeStart < PlayerPrefs.GetFloat("saverecord") || !PlayerPrefs.HasKey("saverecord"))
            {
                PlayerPrefs.SetFloat("saverecord", timeStart);
                PlayerPrefs.Save();
                Debug.Log("Save Record!!!");

            }
        }

    }
}
