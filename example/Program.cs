using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part for one session played as a player would, printing after each step what
/// the player would see. Saved progress carries over to the next run.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // LoadScene only marks the scene as pending; Host builds it at the end of the next frame,
        // the one Play(1) runs.
        SceneManager.LoadScene(0);
        Play(1);
        Show("main menu");

        Vehicle_Selection selection = UnityEngine.Object.FindObjectOfType<Vehicle_Selection>();
        selection.Next_Button_Click();
        Play(6);
        Show("Next");
        selection.Next_Button_Click();
        Play(6);
        Show("Next");
        selection.Previous_Button_Click();
        Play(6);
        Show("Previous");
        // Cycles the saved controller index through 0, 1 and 2: from 2, (2 + 1) % 3 gives 0.
        UnityEngine.Object.FindObjectOfType<ControllerSelection>().CurrentController((_DataManager.Instance.CurrentControllerSelect + 1) % 3);
        Show("controller chosen");

        ClickToLoadAsync loader = UnityEngine.Object.FindObjectOfType<ClickToLoadAsync>();
        loader.ClickAsync(1);
        // Each frame raises a pending Application.LoadLevelAsync by 0.3 up to 0.9. The frame after
        // it reaches 0.9 switches scenes, so the bar prints until the build index changes.
        while (SceneManager.GetActiveScene().buildIndex == 0)
        {
            Console.WriteLine("loading: bar " + loader.loadingBar.fillAmount);
            Play(1);
        }
        Play(1);
        Show("gameplay");

        GameObject car = Spawn();
        UnityEngine.Object.FindObjectOfType<LevelComplete>().gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Play(10);
        Show("car reached the finish");
        _UIController.Instance.Next_Level();
        Play(2);
        Show("Next_Level");

        car = Spawn();
        // Stages a break as Unity reports one: OnJointBreak with a force of 1500 first, then the
        // HingeJoint removed.
        car.SendMessage("OnJointBreak", 1500f);
        UnityEngine.Object.Destroy(car.GetComponent<HingeJoint>());
        Play(25);
        Show("hinge joint broke");
        _UIController.Instance.Restart_Game();
        Play(2);
        Show("Restart_Game");
    }

    static GameObject Spawn()
    {
        GameObject car = SpawnPlayer.instance.GetPlayer();
        car.SetActive(true);
        Play(1);
        Show("spawned " + car.name);
        return car;
    }

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame(0.1f);
        }
    }

    static void Show(string step)
    {
        string line = step + ": " + SceneManager.GetActiveScene().name + ", level " + _DataManager.Instance.CurrentLevelNo
            + ", car " + _DataManager.Instance.CurrentPlayerSelect + ", controller " + _DataManager.Instance.CurrentControllerSelect;
        Transform[] panels = UnityEngine.Object.FindObjectsOfType<Transform>();
        // Shown means sitting exactly at Scenes.PanelPosition (other than that marker), or being
        // an active object named "Car …".
        line += ", shown: " + string.Join(" ", panels.Where(t => t.position.Equals(Scenes.PanelPosition) && t.name != "PanelPosition"
            || t.name.StartsWith("Car ") && t.gameObject.activeSelf).Select(t => t.name));
        line += ", time scale " + Time.timeScale + ", playing: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<AudioSource>()
            .Where(a => a.isPlaying && !a.mute).Select(a => a.clip.name));
        Console.WriteLine(line);
    }
}
