/*
 * Small handlers for UI buttons: load a scene by name, quit the application, show or hide a given
 * panel, and delete the stored best time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons_Script : MonoBehaviour
{
    public void ChangeScene(string name) 
    { 
        SceneManager.LoadScene(name); 
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Record_Show(GameObject panel_name)
    {
        panel_name.SetActive(true);
    }
    public void Record_Exit(GameObject panel_name)
    {
        panel_name.SetActive(false);
    }
    public void Record_del()
    {
        PlayerPrefs.DeleteKey("saverecord");
        Debug.Log("Record Delite");
    }
}
