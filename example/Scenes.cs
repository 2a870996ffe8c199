/*
 * Builds the two scenes in code, and Register's order gives their build indexes: 0 for the menu
 * and 1 for gameplay. Host runs each build method with loading set, so AddComponent and SetActive
 * wake no script while objects are made and fields filled. Once the build returns, Host wakes each
 * object still active, so the fields set here are already in place before Awake and OnEnable.
 * Make, Point, Hidden, Clip and Set are the small builders that both scene methods share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's two scenes, built in code from the game's scripts and wired as the inspector would
/// wire them. Art is a blank placeholder: objects with names only.
/// </summary>
public static class Scenes
{
    public static readonly Vector3 PanelPosition = new Vector3(0, 500, 0), AwayPosition = new Vector3(0, 1500, 0);

    public static void Register()
    {
        // Program's LoadScene(0) and the index 1 it passes to ClickAsync refer to these entries by
        // position.
        Host.Scenes = new (string, Action)[] { ("Scene_MainMenu", MainMenu), ("Scene_Gameplay", Gameplay) };
    }

    static void MainMenu()
    {
        // Tagged so FindGameObjectWithTag("Manager") finds it; its Awake, which resets
        // Time.timeScale to 1, runs only after the whole scene exists.
        Make<_GameManager>("GameManager").gameObject.tag = "Manager";
        Make<_DataManager>("DataManager");

        Vehicle_Selection selection = Make<Vehicle_Selection>("VehicleSelection");
        selection.NextButton = Make<Button>("Next");
        selection.PreviousButton = Make<Button>("Previous");
        selection.InCanvas = Point("InCanvas", new Vector3(0, 0, 0));
        selection.OutCanvas = Point("OutCanvas", new Vector3(1000, 0, 0));
        selection.Car_For_Selection = new List<GameObject>();
        selection.CarsGameObject = new List<GameObject>();
        // Every card starts at OutCanvas, and each Car preview starts inactive, so Show lists a
        // Car only once something activates it.
        for (int i = 0; i < 3; i++)
        {
            selection.Car_For_Selection.Add(Point("Card " + i, selection.OutCanvas.position).gameObject);
            selection.CarsGameObject.Add(Hidden("Car " + i));
        }

        Make<ControllerSelection>("ControllerSelection");

        ClickToLoadAsync loader = Make<ClickToLoadAsync>("Loader");
        loader.loadingImage = Hidden("LoadingImage");
        loader.loadingBar = Make<Image>("LoadingBar");
        // The fill starts at 0 instead of the Image default of 1; Program prints it while loading.
        loader.loadingBar.fillAmount = 0;

        SoundsController sounds = Make<SoundsController>("SoundsController");
        sounds._audioSources = new[] { Make<AudioSource>("MenuMusic") };
        sounds.soundButton = Make<Button>("SoundButton");
        // Adding a Button creates no Image, so one is added on the same object and linked,
        // starting with OnSprite.
        sounds.soundButton.image = sounds.soundButton.gameObject.AddComponent<Image>();
        sounds.OnSprite = new Sprite { name = "SoundOn" };
        sounds.OffSprite = new Sprite { name = "SoundOff" };
        sounds.soundButton.image.sprite = sounds.OnSprite;

        Make<click>("Click");
        Make<ShowAds>("ShowAds");
    }

    static void Gameplay()
    {
        // Made only here. Because it is kept across loads, reloading this scene makes a second
        // copy, and that copy's Awake destroys it.
        Make<_EventManager>("EventManager");
        Make<_GameManager>("GameManager").gameObject.tag = "Manager";
        Make<_DataManager>("DataManager");
        Make<_GameplayManager>("GameplayManager");

        // The AudioSource comes first on the same object, so a GetComponent<AudioSource> from
        // _SoundManager finds it.
        _SoundManager sound = Make<AudioSource>("SoundManager").gameObject.AddComponent<_SoundManager>();
        sound._levelCompleteSound = Clip("LevelComplete");
        sound._levelFailSound = Clip("LevelFail");
        sound._gameplaySounds = new[] { Clip("Gameplay 0"), Clip("Gameplay 1") };
        sound._buttonClickSound = Clip("ButtonClick");
        sound._objectiveAchieved = Clip("ObjectiveAchieved");

        _UIController ui = Make<_UIController>("UIController");
        ui.HUD = Make<CanvasGroup>("HUD").gameObject;
        ui.HUD.AddComponent<HUD_Handler>();
        // Panels are parked at AwayPosition; Show counts one as shown once it sits exactly at this
        // marker's position.
        ui._samplePanelPosition = Point("PanelPosition", PanelPosition);
        ui._sampleAwayPosition = Point("AwayPosition", AwayPosition);
        ui.mainUI_panel = Make<MainUI_ViewPresenter>("MainUI");
        ui.levelPassed_panel = Point("LevelPassedPanel", AwayPosition).gameObject.AddComponent<LevelComplete_ViewPresenter>();
        ui.levelPassed_panel._removeAds = Make<Button>("LevelPassedRemoveAds");
        ui.gameOver_panel = Point("GameOverPanel", AwayPosition).gameObject.AddComponent<Gameover_ViewPresenter>();
        ui.gameOver_panel._removeAds = Make<Button>("GameOverRemoveAds");
        ui.pause_panel = Point("PausePanel", AwayPosition).gameObject;
        ui.Objective_Panel = Point("ObjectivePanel", AwayPosition).gameObject.AddComponent<ObjectivePanel_ViewPresenter>();
        ui.Objective_Panel.objective_text = Make<Text>("ObjectiveText");
        ui.Rate_US_Panel = Point("RateUsPanel", AwayPosition).gameObject;

        Make<Level>("Level");
        Make<LevelComplete>("Finish");
        Make<RCCCarCamera>("Camera");

        for (int i = 0; i < 2; i++)
        {
            // Markers at (0, 0, 50) and (20, 0, 50); each points _destroyPos at its own transform
            // and gets a hidden wreck.
            DestroyCarOnLevelFailed wreck = Point("WreckMarker " + i, new Vector3(20 * i, 0, 50)).gameObject.AddComponent<DestroyCarOnLevelFailed>();
            wreck._destroyPos = wreck.transform;
            wreck._destroyPrefab = Hidden("Wreck " + i);
        }

        // Each pair is a car joined by a hinge; SpawnPlayer hands out the chosen one to be set active.
        GameObject gameOver = new GameObject("GameOver");
        SpawnPlayer spawn = Make<SpawnPlayer>("SpawnPlayer");
        spawn.car_pairs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Pairs start hidden, so none of their scripts wake until Spawn sets the chosen one
            // active.
            GameObject car = spawn.car_pairs[i] = Hidden("CarPair " + i);
            car.tag = "Player";
            // This Collider is what Program passes with OnTriggerEnter, and this HingeJoint is
            // what it destroys to stage a break.
            car.AddComponent<Collider>();
            car.AddComponent<HingeJoint>();
            car.AddComponent<CamOnEnable>();
            CollisionEx collision = car.AddComponent<CollisionEx>();
            // CollisionEx's fields are private, so Set writes them; each pair gets its own hidden
            // explosion and its own audio source.
            Set(collision, "explosion_ps", Hidden("Explosion " + i).AddComponent<ParticleSystem>());
            Set(collision, "explosion_sfx", Clip("Explosion"));
            Set(collision, "audio_source", car.AddComponent<AudioSource>());
            // All three pairs share one GameOver object, which is active and carries only a
            // Transform.
            car.AddComponent<JointBreak>().GameOverPanel = gameOver;
        }

        GameObject ai = Make<RCC_AICarController>("AICar").gameObject;
        ai.tag = "AI";
        ai.AddComponent<RandomBehaviour>().timeToUpdate = 3;

        ControllersManager controllers = Make<ControllersManager>("ControllersManager");
        controllers.minimaptarget = controllers.gameObject.AddComponent<bl_MiniMap>();
        controllers.minicomtarget = controllers.gameObject.AddComponent<bl_MMCompass>();

        DestroyOnDamage damage = Make<DestroyOnDamage>("DestroyOnDamage");
        damage.destroyPrefab = Make<Rigidbody>("Debris").gameObject;
        damage.targetSpawn = Point("DebrisSpawn", new Vector3(5, 0, 5));
    }

    static T Make<T>(string name) where T : Component, new()
    {
        // The component takes the object's name; during a build it is not woken here.
        return new GameObject(name).AddComponent<T>();
    }

    static Transform Point(string name, Vector3 position)
    {
        Transform point = new GameObject(name).transform;
        point.position = position;
        return point;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        // Inactive during loading, so Load skips it when waking the scene, and the Find methods
        // ignore it until it is set active.
        hidden.SetActive(false);
        return hidden;
    }

    static AudioClip Clip(string name)
    {
        // A named clip with no audio data; Show prints the names of clips that play.
        return new AudioClip { name = name };
    }

    // What the inspector does for a private [SerializeField] field.
    static void Set(object target, string field, object value)
    {
        // Finds non-public instance fields of the object's type, but not private ones of base
        // classes; a name not found gives null, and SetValue then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
