/*
 * Handles the player's pickups, collisions and map toggle. Trigger tags drive it: keys and amulets
 * are counted with a sound, doors use up a key, the exit ends the level only with three amulets,
 * and a monster ends the game. Opening the map writes a pause flag into Pause_script, which
 * freezes time. Win raises Save_Record, which Timer_script reads to store the best time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
public class Player : MonoBehaviour
{
    public float key1;
    public float amulets;
    public GameObject need_Key;
    public GameObject exit;
    public bool map_act;
    public GameObject map;
    public bool _pause;
    public AudioClip key_sound;
    public AudioClip amulet_sound;
    AudioSource m_AudioSource;
    public bool Save_Record;
    public GameObject egg;
    public GameObject monster;
    public GameObject god;
    FirstPersonController playerController;
    Pause_script script_pause;
    void Start()
    {
        script_pause = GameObject.Find("supp object").GetComponent<Pause_script>();
        playerController = GameObject.Find("FPSController").GetComponent<FirstPersonController>();
        m_AudioSource = GetComponent<AudioSource>();
        script_pause.pause = _pause;
        Save_Record = false;
    }
    void Update()
    {
        // The exit object is shown only while exactly three amulets are held.
        if (amulets == 3)
        {
            exit.SetActive(true);
        }
        else
        {
            exit.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            if (!map_act)
            {
                map_act = true;
                _pause = true;
                map.SetActive(true);
            }
            else
            {
                map_act = false;
                _pause = false;
                map.SetActive(false);
            }
            // Pushes the new state to Pause_script, which freezes time and the controller while
            // the map is open.
            script_pause.pause = _pause;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "primogem")
        {
            Destroy(col.gameObject);
            egg.SetActive(true);
        }
        if (col.tag == "sword")
        {
            Destroy(col.gameObject);
            Destroy(monster);
            god.SetActive(true);
        }

        if (col.tag == "Key")
        {
            Destroy(col.gameObject);
            key1++;
            m_AudioSource.clip = key_sound;
            m_AudioSource.Play();
        }

        if (col.tag == "amulet")
        {
            Destroy(col.gameObject);
            amulets++;
            m_AudioSource.clip = amulet_sound;
            m_AudioSource.Play();
        }

        // A door opens only by spending a key; for example, key1 goes from 1 to 0 and the door is
        // destroyed. With no key, a hint is shown until the player leaves the trigger.
        if (col.tag == "door")
        {
            if (key1 > 0)
            {
                key1--;
                Destroy(col.gameObject);
            }
            else
            {
                need_Key.SetActive(true);
            }
        }

        if (col.tag == "Exit")
        {
            if (amulets == 3)
            {
                // Stops movement and unlocks the cursor before loading the end scene.
                playerController.enabled = false;
                playerController.m_MouseLook.SetCursorLock(false);
                Win();
            }
        }

        if (col.tag == "monster")
        {
            playerController.enabled = false;
            playerController.m_MouseLook.SetCursorLock(false);
            GameOver();
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "door")
        {
            need_Key.SetActive(false);
        }
    }

    public void GameOver()
    {
        SceneManager.LoadScene("GameOver");
    }
    public void Win()
    {
        // Timer_script checks this flag in its Update and compares the elapsed time with the
        // stored record.
        Save_Record = true;
        SceneManager.LoadScene("Win");
    }
}
