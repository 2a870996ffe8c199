/*
 * Checks the main menu: the car and controller choices, the async loader, ad requests and
 * controller logging. Choices are saved through _DataManager, so reloading a scene shows whether a
 * saved value is restored. The last test redirects Console output to a StringWriter and reads the
 * log lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
    [Fact]
    public void Car_choice_shows_one_car_at_a_time_is_saved_and_spawned()
    {
        Play.Fresh("Scene_MainMenu");
        _DataManager.Instance.CurrentPlayerSelect = 1;
        Play.Load("Scene_MainMenu");
        Vehicle_Selection selection = Object.FindObjectOfType<Vehicle_Selection>();
        // After six frames exactly one car is active and placed at InCanvas, the other two sit at
        // OutCanvas, and the index is saved.
        void Shows(int car)
        {
            Play.Frames(6);
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i == car), selection.CarsGameObject.Select(c => c.activeSelf));
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i == car ? selection.InCanvas.position : selection.OutCanvas.position),
                selection.Car_For_Selection.Select(c => c.transform.position));
            Assert.Equal(car, _DataManager.Instance.CurrentPlayerSelect);
        }

        Shows(1);
        selection.Previous_Button_Click();
        Shows(0);
        // Previous at index 0, like Next at index 2 below, leaves the choice unchanged, so
        // selection stops at both ends without wrapping.
        selection.Previous_Button_Click();
        Shows(0);
        selection.Next_Button_Click();
        Shows(1);
        selection.Next_Button_Click();
        Shows(2);
        selection.Next_Button_Click();
        Shows(2);

        Play.Load("Scene_Gameplay");
        // The saved index 2 decides which car pair the gameplay scene spawns.
        Assert.Equal("CarPair 2", SpawnPlayer.instance.GetPlayer().name);
    }

    [Fact]
    public void Controller_choice_sets_the_steering_flags_and_is_restored()
    {
        RCC_Settings settings = RCC_Settings.Instance;
        settings.controllerType = RCC_Settings.ControllerType.Keyboard;
        Play.Fresh("Scene_MainMenu");
        // Loading the menu replaces the Keyboard type set above with Mobile.
        Assert.Equal(RCC_Settings.ControllerType.Mobile, settings.controllerType);
        ControllerSelection selection = Object.FindObjectOfType<ControllerSelection>();
        void Steers(int controller, bool wheel, bool accelerometer)
        {
            selection.CurrentController(controller);
            Assert.Equal((wheel, accelerometer), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
            Assert.Equal(controller, _DataManager.Instance.CurrentControllerSelect);
        }

        Steers(2, false, false);
        Steers(0, true, false);
        // Index 7, outside 0 to 2, steers like 0 yet is still saved as given.
        Steers(7, true, false);
        Steers(1, false, true);

        settings.useSteeringWheelForSteering = true;
        settings.controllerType = RCC_Settings.ControllerType.Keyboard;
        // On load, the wheel flag set by hand is replaced by the flags of the saved index 1, which
        // uses the accelerometer only.
        Play.Load("Scene_MainMenu");
        Assert.Equal(RCC_Settings.ControllerType.Mobile, settings.controllerType);
        Assert.Equal((false, true), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
    }

    [Fact]
    public void Async_load_shows_the_bar_filling_then_the_gameplay_scene()
    {
        Play.Fresh("Scene_MainMenu");
        ClickToLoadAsync loader = Object.FindObjectOfType<ClickToLoadAsync>();
        loader.ClickAsync(1);
        Assert.True(loader.loadingImage.activeSelf);

        Play.Frames(1);
        float fill = loader.loadingBar.fillAmount;
        Play.Frames(1);
        // After one frame the bar is partly filled and the next frame raises it; five frames later
        // the gameplay scene is active.
        Assert.InRange(fill, 0.01f, 1);
        Assert.True(loader.loadingBar.fillAmount > fill);
        Play.Frames(5);
        Assert.Equal("Scene_Gameplay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Ads_are_asked_for_and_controllers_logged()
    {
        // Console output is captured and put back in finally, so a failure inside cannot leave
        // later tests writing into this log.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Play.Fresh("Scene_MainMenu");
            Play.Frames(1);
            ShowAds.instance.PlayADs(3);
            Object.FindObjectOfType<click>().bloop();
            Play.Load("Scene_Gameplay");
            ControllersManager.Instance.Activate_Controller(eControllerType.FighterJet);
            ControllersManager.Instance.Activate_Controller(eControllerType.Helicopter);
            // Each activation logs its request, and only FighterJet and Helicopter add a line of
            // their own, so index 5 logs a single line.
            ControllersManager.Instance.Activate_Controller((eControllerType)5);
        }
        finally
        {
            Console.SetOut(console);
        }
        string[] lines = log.ToString().Split(Environment.NewLine);
        Assert.Contains("ConsoliAds: interstitial 3 asked for", lines);
        Assert.Contains("ConsoliAds: interstitial 0 asked for", lines);
        Assert.Equal(new[] { "Activate controller called: Activating - FighterJet", "Inside fighter plane",
            "Activate controller called: Activating - Helicopter", "Inside helicopter controller", "Activate controller called: Activating - 5" },
            lines.Where(l => l.StartsWith("Activate") || l.StartsWith("Inside")));
    }
}
