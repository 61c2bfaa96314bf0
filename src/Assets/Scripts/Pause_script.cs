/*
 * Keeps the game paused while the pause flag is set: each frame it applies the flag, either
 * freezing time and disabling the first-person controller or restoring both. Other scripts write
 * the flag directly. Escape opens or closes the menu unless the preface panel is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
public class Pause_script : MonoBehaviour
{
    public bool pause;

    public GameObject pause_obj;

    public GameObject Menu_obj;

    public GameObject _preface;
    FirstPersonController playerController;
    void Start()
    {
        playerController = GameObject.Find("FPSController").GetComponent<FirstPersonController>();
    }
    /// <summary>
    /// The flag is reapplied every frame, so a value set by another script takes effect on the next
    /// Update.
    /// </summary>
    void Update()
    {
        if (pause)
        {
            pause_on();
        }
        else if (!pause)
        {
            pause_off();
        }
        if (Input.GetKeyDown(KeyCode.Escape) && !_preface.activeSelf)
        {
            if (!pause)
            {
                Menu_obj.SetActive(true);
                playerController.m_MouseLook.SetCursorLock(false);
                pause = true;
            }
            else
            {
                menu_off();
            }
        }

    }
    public void preface_off_button()
    {
        pause = false;
    }
    public void menu_off()
    {
        playerController.m_MouseLook.SetCursorLock(true);
        Menu_obj.SetActive(false);
        pause = false;
    }
    public void pause_on()
    {
        pause_obj.SetActive(true);
        Time.timeScale = 0;
        playerController.enabled = false;
    }
    public void pause_off()
    {
        pause_obj.SetActive(false);
        Time.timeScale = 1;
        playerController.enabled = true;
    }
}
