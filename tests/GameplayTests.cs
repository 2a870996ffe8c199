/*
 * Drives the gameplay scene frame by frame and checks level start, finishing, failing, pausing,
 * panels, AI driving, damage effects and camera following. Each test starts from Play.Fresh, and
 * each Play.Frames step advances the host by 0.1, so frame counts measure delays. The helpers
 * activate the spawned player car and call the finish trigger directly. A panel counts as shown
 * only when it sits at Scenes.PanelPosition.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests
{
    static GameObject Spawn()
    {
        GameObject car = SpawnPlayer.instance.GetPlayer();
        car.SetActive(true);
        return car;
    }

    static void Enter(GameObject car)
    {
        // Calls OnTriggerEnter by message instead of through physics, so any object with a
        // Collider can be passed in.
        Object.FindObjectOfType<LevelComplete>().gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }

    static bool Shown(GameObject panel)
    {
        // Panels are judged by position, not activeSelf, because the tests expect them to move
        // between Scenes.PanelPosition and Scenes.AwayPosition.
        return panel.transform.position.Equals(Scenes.PanelPosition);
    }

    [Fact]
    public void Level_start_takes_the_saved_level_unless_in_debug_mode()
    {
        Play.Fresh("Scene_Gameplay");
        _DataManager.Instance.CurrentLevelNo = 4;
        Play.Load("Scene_Gameplay");
        Play.Frames(1);
        Assert.Equal((eLevelSelect)4, _GameplayManager.Instance.selectLevel);

        // Debug_Mode and level 7 are set after the load's frame, so the next frame shows that the
        // manual choice is kept instead of being replaced by the saved level 4.
        Play.Load("Scene_Gameplay");
        _GameplayManager.Instance.Debug_Mode = true;
        _GameplayManager.Instance.selectLevel = (eLevelSelect)7;
        Play.Frames(1);
        Assert.Equal((eLevelSelect)7, _GameplayManager.Instance.selectLevel);
    }

    [Fact]
    public void Player_at_the_finish_passes_the_level()
    {
        Play.Fresh("Scene_Gameplay");
        _UIController ui = _UIController.Instance;
        // An object that is not the player car must not finish the level: ten frames later the HUD
        // is still visible and no pass panel has appeared.
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<Collider>();
        Enter(rock);
        Play.Frames(10);
        Assert.Equal(1, ui.HUD.GetComponent<CanvasGroup>().alpha);
        Assert.False(Shown(ui.levelPassed_panel.gameObject));

        Enter(Spawn());
        // The HUD hides and the main UI turns off at once. The pass panel is on screen after 6
        // frames while time still runs, and time stops by frame 8.
        Assert.Equal(0, ui.HUD.GetComponent<CanvasGroup>().alpha);
        Assert.False(ui.mainUI_panel.gameObject.activeSelf);
        Play.Frames(6);
        Assert.True(Shown(ui.levelPassed_panel.gameObject));
        Assert.Equal(1, Time.timeScale);
        Play.Frames(2);
        Assert.Equal(0, Time.timeScale);
        AudioSource music = _SoundManager.Instance.GetComponent<AudioSource>();
        Assert.Equal(("LevelComplete", true), (music.clip.name, music.isPlaying));
        Assert.True(Object.FindObjectOfType<Level>().isCompleted);
    }

    [Fact]
    public void Third_win_asks_for_a_rating_once()
    {
        Play.Fresh("Scene_Gameplay");
        // Of six wins in a row, only the third shows the rating panel in place of the pass panel,
        // so the prompt appears once.
        for (int win = 1; win <= 6; win++)
        {
            _UIController ui = _UIController.Instance;
            Enter(Spawn());
            Play.Frames(10);
            Assert.Equal(win == 3, Shown(ui.Rate_US_Panel));
            Assert.Equal(win != 3, Shown(ui.levelPassed_panel.gameObject));
            Assert.Equal(0, Time.timeScale);
            if (win == 3)
            {
                // Rating saves RateUs as 1 and restarts time. Within five frames the rating panel
                // moves away and the pass panel takes its place.
                ui.RateUs();
                Assert.Equal(1, _DataManager.Instance.RateUs);
                Assert.Equal(1, Time.timeScale);
                Play.Frames(5);
                Assert.True(Shown(ui.levelPassed_panel.gameObject));
                Assert.Equal(Scenes.AwayPosition, ui.Rate_US_Panel.transform.position);
            }
            // Next_Level loads the scene again, so each pass of the loop fetches
            // _UIController.Instance afresh.
            ui.Next_Level();
            Play.Frames(1);
        }
    }

    [Fact]
    public void Broken_joint_fails_the_level_unless_completed()
    {
        Play.Fresh("Scene_Gameplay");
        GameObject car = Spawn();
        // A joint break during play shows the car's game over panel at once and puts each wreck
        // prefab one unit above its destroy point.
        car.SendMessage("OnJointBreak", 1000f);
        Assert.True(car.GetComponent<JointBreak>().GameOverPanel.activeSelf);
        foreach (DestroyCarOnLevelFailed wreck in Object.FindObjectsOfType<DestroyCarOnLevelFailed>())
        {
            Assert.True(wreck._destroyPrefab.activeSelf);
            Assert.Equal(wreck._destroyPos.position + new Vector3(0, 1, 0), wreck._destroyPrefab.transform.position);
        }
        // The failure panel is still off screen at 9 frames and on screen by 15.
        Play.Frames(9);
        Assert.False(Shown(_UIController.Instance.gameOver_panel.gameObject));
        Play.Frames(6);
        Assert.True(Shown(_UIController.Instance.gameOver_panel.gameObject));
        Assert.Equal("LevelFail", _SoundManager.Instance.GetComponent<AudioSource>().clip.name);

        Play.Load("Scene_Gameplay");
        car = Spawn();
        // Finishing first makes a later joint break harmless: no wreck appears and no failure
        // panel arrives.
        Enter(car);
        car.SendMessage("OnJointBreak", 1000f);
        Play.Frames(15);
        Assert.DoesNotContain(Object.FindObjectsOfType<DestroyCarOnLevelFailed>(), w => w._destroyPrefab.activeSelf);
        Assert.False(Shown(_UIController.Instance.gameOver_panel.gameObject));

        Play.Load("Scene_Gameplay");
        car = Spawn();
        // Destroying the HingeJoint without any break message also fails the level, within 11
        // frames.
        Object.Destroy(car.GetComponent<HingeJoint>());
        Play.Frames(11);
        Assert.True(car.GetComponent<JointBreak>().GameOverPanel.activeSelf);
        Play.Frames(15);
        Assert.True(Shown(_UIController.Instance.gameOver_panel.gameObject));
    }

    [Fact]
    public void Next_level_restart_and_main_menu_load_their_scenes()
    {
        Play.Fresh("Scene_Gameplay");
        // Level 9 wraps to 0 on Next_Level, and the time scale, set to 0 here, is 1 again after
        // the load.
        _DataManager.Instance.CurrentLevelNo = 9;
        Time.timeScale = 0;
        _UIController.Instance.Next_Level();
        Play.Frames(2);
        Assert.Equal(0, _DataManager.Instance.CurrentLevelNo);
        Assert.Equal(("Scene_Gameplay", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));

        _UIController ui = _UIController.Instance;
        ui.Restart_Game();
        Play.Frames(1);
        // The restart destroys the old controller; Unity's == overload reports a destroyed object
        // as null.
        Assert.True(ui == null);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        _UIController.Instance.Main_Menu();
        Play.Frames(1);
        Assert.Equal("Scene_MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Pause_freezes_and_mutes_and_resume_undoes_it()
    {
        Play.Fresh("Scene_Gameplay");
        Spawn();
        _UIController ui = _UIController.Instance;
        // Pausing sets the state at once, while the freeze, the pause panel and the muting are
        // checked five frames later.
        ui.Toggle_Pause(true);
        Assert.Equal(eGameState.GamePause, _GameManager.Instance.currentGameState);
        Play.Frames(5);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown(ui.pause_panel));
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.True(a.mute));

        ui.Toggle_Pause(false);
        Assert.Equal((eGameState.Gameplay, 1f), (_GameManager.Instance.currentGameState, Time.timeScale));
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.False(a.mute));
        Play.Frames(5);
        Assert.Equal(Scenes.AwayPosition, ui.pause_panel.transform.position);

        // Resuming two frames into a pause must still leave time running once the pause panel's
        // remaining frames pass.
        ui.Toggle_Pause(true);
        Play.Frames(2);
        ui.Toggle_Pause(false);
        Play.Frames(5);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Objective_panel_freezes_until_OK_and_named_panels_move_away()
    {
        Play.Fresh("Scene_Gameplay");
        _UIController ui = _UIController.Instance;
        // The text is set at once; after 7 frames the panel is on screen and time stays frozen
        // until OK_Objective_Panel restarts it.
        ui.Show_Checkpoint_Panel("Reach the bridge");
        Assert.Equal("Reach the bridge", ui.Objective_Panel.objective_text.text);
        Play.Frames(7);
        Assert.True(Shown(ui.Objective_Panel.gameObject));
        Assert.Equal(0, Time.timeScale);
        ui.OK_Objective_Panel();
        Assert.Equal(1, Time.timeScale);
        Play.Frames(9);
        Assert.Equal(Scenes.AwayPosition, ui.Objective_Panel.transform.position);

        GameObject[] panels = { ui.levelPassed_panel.gameObject, ui.gameOver_panel.gameObject, ui.pause_panel };
        foreach (GameObject panel in panels)
        {
            panel.transform.position = Scenes.PanelPosition;
        }
        // Each name moves one more panel away, in the same order as panels. For example, after
        // index 2 ("level_failed") the expected pattern is false, false, true, and "none" moves
        // nothing.
        string[] names = { "none", "level_passed", "level_failed", "pause_panel" };
        for (int moved = 0; moved < names.Length; moved++)
        {
            ui.Move_Away_Panels(names[moved]);
            Play.Frames(6);
            Assert.Equal(panels.Select((p, i) => i >= moved), panels.Select(Shown));
        }
    }

    [Fact]
    public void AI_car_waits_two_seconds_then_drives_at_random_speeds()
    {
        Play.Fresh("Scene_Gameplay");
        RCC_AICarController ai = Object.FindObjectOfType<RCC_AICarController>();
        // Fresh's load frame plus 18 frames makes 1.9, short of two seconds; three more frames
        // make 2.2, and the AI is on with its speed still 0.
        Play.Frames(18);
        Assert.False(ai.enabled);
        Play.Frames(3);
        Assert.True(ai.enabled);
        Assert.Equal(0, ai.maximumSpeed);
        // Across twenty checks taken 30 frames apart, the random speed must always lie between 10
        // and 44.
        for (int i = 0; i < 20; i++)
        {
            Play.Frames(30);
            Assert.InRange(ai.maximumSpeed, 10, 44);
        }
    }

    [Fact]
    public void Damage_spawns_copies_water_stops_a_body_and_explosions_play()
    {
        Play.Fresh("Scene_Gameplay");
        Play.Frames(1);
        // Each call spawns one Debris copy at targetSpawn, so two calls give two copies.
        DestroyOnDamage.instance.DestroyGameobject();
        DestroyOnDamage.instance.DestroyGameobject();
        Rigidbody[] copies = Object.FindObjectsOfType<Rigidbody>().Where(r => r.gameObject.name == "Debris(Clone)").ToArray();
        Assert.Equal(2, copies.Length);
        Assert.All(copies, c => Assert.Equal(DestroyOnDamage.instance.targetSpawn.position, c.transform.position));

        GameObject car = Spawn();
        GameObject water = new GameObject("Lake") { tag = "Water" };
        Rigidbody body = water.AddComponent<Rigidbody>();
        // Touching a Water-tagged trigger makes that object's Rigidbody kinematic.
        car.SendMessage("OnTriggerEnter", water.AddComponent<Collider>());
        Assert.True(body.isKinematic);

        CollisionEx effects = car.GetComponent<CollisionEx>();
        // Explode starts a particle system and plays an Explosion one-shot on the car's own
        // AudioSource.
        effects.Explode();
        Assert.True(Object.FindObjectOfType<ParticleSystem>().isPlaying);
        Assert.Equal("Explosion", car.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Same(GameObject.FindGameObjectWithTag("Manager").GetComponent<_GameManager>(), effects._Game_Manager);
    }

    [Fact]
    public void Camera_follows_the_enabled_car_and_HUD_switches_together()
    {
        Play.Fresh("Scene_Gameplay");
        // Car 2 is activated and then car 0, so the camera must follow whichever car was enabled
        // last.
        foreach (GameObject car in new[] { SpawnPlayer.instance.car_pairs[2], SpawnPlayer.instance.car_pairs[0] })
        {
            car.SetActive(true);
            Assert.Same(car.transform, RCCCarCamera.Cam.playerCar);
        }

        CanvasGroup group = HUD_Handler.instance.GetComponent<CanvasGroup>();
        HUD_Handler.instance.False();
        Assert.Equal((0f, false, false), (group.alpha, group.interactable, group.blocksRaycasts));
        HUD_Handler.instance.Active();
        Assert.Equal((1f, true, true), (group.alpha, group.interactable, group.blocksRaycasts));
    }
}
