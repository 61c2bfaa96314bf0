/*
 * Shows the preface panel at start with time frozen, the controller disabled, the cursor unlocked
 * and Pause_script's flag set. Close_Pref hides a given panel and restores time, the controller
 * and the cursor lock.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
public class Preface_Script : MonoBehaviour
{
    public GameObject preface;
    FirstPersonController playerController;
    public bool _pause;
    Pause_script script_pause;
    void Start()
    {
        _pause = true;
        script_pause = GameObject.Find("supp object").GetComponent<Pause_script>();
        playerController = GameObject.Find("FPSController").GetComponent<FirstPersonController>();
        preface.SetActive(true);
        playerController.m_MouseLook.SetCursorLock(false);
        Time.timeScale = 0;
        playerController.enabled = false;
        script_pause.pause = _pause;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Close_Pref(GameObject preface1)
    {
        // Close_Pref does not clear Pause_script's flag; preface_off_button there does that.
        playerController = GameObject.Find("FPSController").GetComponent<FirstPersonController>();
        preface1.SetActive(false);
        playerController.m_MouseLook.SetCursorLock(true);
        Time.timeScale = 1;
        playerController.enabled = true;
    }
}
