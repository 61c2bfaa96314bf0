// The host's part that Unity and the scene files play: builds the scenes, runs the frames, reads typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class Game
{
    public static string scene;
    /// <summary>
    /// Maps the word typed after "click" to an optional panel and an action; when a panel is given,
    /// the click only works while that panel is active. Load clears and refills it, so only the
    /// current scene's buttons exist.
    /// </summary>
    static Dictionary<string, (GameObject panel, Action click)> buttons = new();

    public static void Main()
    {
        Load("Menu");
        string line;
        // Runs one command per input line until input ends or Application.quit is set, for example
        // by the Exit button; prefs reach the file only after the loop ends.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Applies one command and then runs one frame: Update to every active object, then clearing
    /// the key, loading any requested scene and building the status line. An unknown command, or a
    /// known one whose target is missing or inactive, returns "can't: " plus the line and runs no
    /// frame; an empty line runs a frame only.
    /// </summary>
    public static string Command(string line)
    {
        // The count of 2 keeps spaces in the name: "enter pause menu" gives "enter" and "pause
        // menu".
        var words = line.Split(' ', 2);
        var name = words.Length > 1 ? words[1] : "";
        var player = GameObject.Find("FPSController");
        // Matches by tag or name and takes the first active match in creation order, so with two
        // keys "enter Key" hits the first one still active.
        var other = GameObject.all.Find(o => o.activeSelf && (o.tag == name || o.name == name));
        if (words[0] == "press" && Enum.TryParse(name, out KeyCode key))
        {
            // The key counts as pressed for this one frame only: Update reads it through
            // GetKeyDown and it is cleared right after.
            Input.pressed = key;
        }
        else if ((words[0] == "enter" || words[0] == "leave") && player != null && other != null)
        {
            var method = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
            // Both sides get the message, each with the other's collider, so trigger handlers on
            // either object run.
            player.SendMessage(method, other.GetComponent<Collider>());
            other.SendMessage(method, player.GetComponent<Collider>());
        }
        else if (words[0] == "click" && buttons.TryGetValue(name, out var button) && (button.panel == null || button.panel.activeSelf))
        {
            button.click();
        }
        else if (line != "")
        {
            return "can't: " + line;
        }
        Send("Update");
        Input.pressed = null;
        // A scene change asked for during the frame takes effect only after the whole Update pass.
        if (SceneManager.next != null)
        {
            Load(SceneManager.next);
        }
        var shown = GameObject.all.Where(o => o.activeSelf);
        // Gives scene, active texts, active object names and time scale, for example "Level |
        // Time: 1 | Canvas, FPSController, ... | time scale 1".
        var status = scene + " | " + string.Join(", ", shown.Select(o => o.GetComponent<Text>()?.text).Where(t => t != null))
            + " | " + string.Join(", ", shown.Select(o => o.name)) + " | time scale " + Time.timeScale;
        // Found again because Load may have replaced every object.
        player = GameObject.Find("FPSController");
        if (player != null)
        {
            status += (player.GetComponent<FirstPersonController>().m_MouseLook.locked ? " | cursor locked" : " | cursor free") + " | at " + player.transform.position;
        }
        return status;
    }

    public static void Load(string name)
    {
        scene = name;
        // Cleared so the same load is not repeated after the next frame.
        SceneManager.next = null;
        GameObject.all.Clear();
        buttons.Clear();
        var ui = Make("Canvas").AddComponent<Buttons_Script>();
        GameObject menu = null;
        if (name == "Menu")
        {
            var panel = Make("record panel", false);
            panel.AddComponent<Record_Out>().recText = panel.AddComponent<Text>();
            buttons["Play"] = (null, () => ui.ChangeScene("Level"));
            buttons["Record"] = (null, () => ui.Record_Show(panel));
            // Back is the only Menu button tied to a panel, so it works only while the record
            // panel is shown.
            buttons["Back"] = (panel, () => ui.Record_Exit(panel));
            buttons["Delete"] = (null, ui.Record_del);
        }
        if (name == "Level")
        {
            // The player is tagged "Player"; other objects take their name as tag unless one is
            // given.
            var fps = Make("FPSController", true, "Player");
            var player = fps.AddComponent<Player>();
            fps.AddComponent<FirstPersonController>();
            fps.AddComponent<AudioSource>();
            player.key_sound = new AudioClip { name = "key" };
            player.amulet_sound = new AudioClip { name = "amulet" };
            var supp = Make("supp object");
            var pause = supp.AddComponent<Pause_script>();
            var preface = supp.AddComponent<Preface_Script>();
            supp.AddComponent<Timer_script>().timer = supp.AddComponent<Text>();
            preface.preface = pause._preface = Make("preface", false);
            menu = pause.Menu_obj = Make("pause menu", false);
            pause.pause_obj = Make("pause", false);
            player.need_Key = Make("need Key", false);
            player.exit = Make("exit", false, "Exit");
            player.map = Make("map", false);
            // Gives two keys, two doors, three amulets and one each of the rest, all active and
            // each tagged with its name.
            foreach (var thing in new[] { "Key", "Key", "door", "door", "amulet", "amulet", "amulet", "primogem", "sword" })
            {
                Make(thing);
            }
            player.egg = Make("egg", false);
            player.monster = Make("monster");
            player.god = Make("god", false);
            var portal = Make("portal").AddComponent<Emergency_portal>();
            portal._out = Make("portal out");
            // The portal's exit point; the player ends up at <10, 0, 10>.
            portal._out.transform.position = new Vector3(10, 0, 10);
            // Close works only while the preface is shown and runs both scripts' handlers in this
            // order.
            buttons["Close"] = (preface.preface, () => { preface.Close_Pref(preface.preface); pause.preface_off_button(); });
            buttons["Resume"] = (menu, pause.menu_off);
        }
        if (name != "Menu")
        {
            // In Level both Menu and Exit need the pause menu shown; in Menu, menu stays null, so
            // Exit always works.
            buttons["Menu"] = (menu, () => ui.ChangeScene("Menu"));
        }
        buttons["Exit"] = (menu, ui.Exit);
        // Only objects active at this point get Start; the preface, the menus and the other hidden
        // objects do not.
        Send("Start");
    }

    static void Send(string method)
    {
        foreach (var o in GameObject.all)
        {
            if (o.activeSelf)
            {
                o.SendMessage(method);
            }
        }
    }

    static GameObject Make(string name, bool active = true, string tag = null)
    {
        // Each object gets a Collider so trigger messages always have one to pass.
        var o = new GameObject(name) { tag = tag ?? name };
        o.SetActive(active);
        o.AddComponent<Collider>();
        return o;
    }
}
