/*
 * Drives each player-facing feature of the game end to end through the SceneTest base: every test
 * begins with Open or Play, which wipe PlayerPrefs and reset the static flags, then calls game
 * methods or simulates touches, key presses and elapsed time through EngineHost. Results are read
 * back through the base class shortcuts (Manager, Dialogs, Mission, Objectives, Player, Music) and
 * through console text captured with Output, which is how ad calls, store links and quitting are
 * checked. Timed behaviour is tested just under and just over each delay, for example 4.9 s and
 * then 0.2 s more for a 5 s wait. Because the tests share static engine state, they rely on
 * running one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, played through the example's scenes.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void MainMenuExitsOrContinues()
    {
        Open(Scenes.MenuScene);
        MainMenu_racing625 menu = Scenes.Find<MainMenu_racing625>("MainMenu");
        // Exit must print the exit interstitial id and open the exit dialog while hiding the four
        // menu objects; ButtonNo then reverses both and requests the banner again.
        Assert.Contains(MoPubAds._interstitialOnExit, Output(menu.Exit));
        Assert.True(menu.dialogexit.activeSelf);
        // DoesNotContain(true, ...) over the activeSelf values means every listed object is
        // hidden; the later DoesNotContain(false, ...) means every one is shown again.
        Assert.DoesNotContain(true, new[] { menu.play, menu.feedback, menu.exitbt, menu.playerobj1 }.Select(o => o.activeSelf));
        Assert.Contains("Load_Banner_Ad", Output(menu.ButtonNo));
        Assert.False(menu.dialogexit.activeSelf);
        Assert.DoesNotContain(false, new[] { menu.play, menu.feedback, menu.exitbt, menu.playerobj1 }.Select(o => o.activeSelf));
        Assert.Contains("Application.Quit", Output(menu.ButtonYes));
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, Output(menu.FeedBack));
        Assert.Contains("OpenURL market://search?q=pub:" + Application.companyName, Output(menu.moreapps));

        // Continue only asks for the scene change, and the load happens on the next
        // EngineHost.Frame, so Scene is read after it; Continue also clears the static
        // mainmenufirst flag, which Open sets back to true for each test.
        menu.Continue();
        EngineHost.Frame();
        Assert.Equal(Scenes.SelectionScene, Scene);
        Assert.False(MainMenu_racing625.mainmenufirst);
    }

    [Fact]
    public void RemoveAdsButtonShowsOnlyWhileUnpaid()
    {
        Open(Scenes.MenuScene);
        // adcount starts at a nonzero value so that buyAds resetting it to 0 can be seen.
        AdsMainManagerController.adcount = 3;
        Scenes.Find<AdsRemove_BtnController>("RemoveAdsBtn").buyAds();
        Assert.Equal(0, AdsMainManagerController.adcount);

        // Ads_purchase is set after Open and the menu is reloaded with EngineHost.Load, because
        // another Open would reset the flag to false; with it set, no RemoveAdsBtn may exist.
        Elnovexlocal.Ads_purchase = true;
        EngineHost.Load(Scenes.MenuScene);
        Assert.Null(GameObject.Find("RemoveAdsBtn"));
    }

    [Fact]
    public void HorseSelectionShowsOneHorseAndStoresTheChoice()
    {
        Open(Scenes.MenuScene);
        Scenes.Find<MainMenu_racing625>("MainMenu").Play();
        EngineHost.Frame();
        HorseSelection_racing625 selection = Scenes.Find<HorseSelection_racing625>("HorseSelection");
        // With PlayerPrefs just wiped, only the first of the three horses is shown and
        // Playerselect1 reads 1.
        Assert.Equal(new[] { true, false, false }, selection.GOList.Select(h => h.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("Playerselect1"));

        // ShowNext and then a RightArrow press move two steps, from index 0 to 2; a LeftArrow
        // press moves back to 1, which is stored as SelectedHorse. Each key press is read only on
        // the following Frame.
        selection.ShowNext();
        EngineHost.PressKey(KeyCode.RightArrow);
        EngineHost.Frame();
        Assert.Equal(new[] { false, false, true }, selection.GOList.Select(h => h.activeSelf));
        EngineHost.PressKey(KeyCode.LeftArrow);
        EngineHost.Frame();
        Assert.Equal(new[] { false, true, false }, selection.GOList.Select(h => h.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedHorse"));

        // ButtonNexLevel loads the level scene and keeps the stored choice of 1.
        selection.ButtonNexLevel();
        EngineHost.Frame();
        Assert.Equal(Scenes.LevelScene, Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedHorse"));

        // ButtonBack is tried on a freshly opened selection scene and must lead back to the menu.
        Open(Scenes.SelectionScene);
        Scenes.Find<HorseSelection_racing625>("HorseSelection").ButtonBack();
        EngineHost.Frame();
        Assert.Equal(Scenes.MenuScene, Scene);
    }

    [Fact]
    public void LevelStartsFrozenBehindThePlayButton()
    {
        Open(Scenes.LevelScene);
        // The play button appears between 0.4 s and 0.6 s after the level loads, and time freezes
        // (timeScale 0) at that moment; this is why Play in SceneTest runs 0.6 s before calling
        // StartGame.
        EngineHost.Run(0.4f);
        Assert.False(Manager.PlayButton.activeSelf);
        Assert.Equal(1, Time.timeScale);
        EngineHost.Run(0.2f);
        Assert.True(Manager.PlayButton.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Manager.StartGame();
        Assert.False(Manager.PlayButton.activeSelf);
        Assert.True(Dialogs.GameControls.activeSelf && Dialogs.PauseBtn.activeSelf && Dialogs.mobileControls.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Startfunc returns to the frozen state: play button shown, music silent and timeScale 0.
        Manager.Startfunc();
        Assert.False(Music.isPlaying);
        Assert.True(Manager.PlayButton.activeSelf);
        Assert.Equal(0, Time.timeScale);

        // ClearUI hides the dialogs first, so the checks prove that closeCAdds itself shows
        // PauseBtn and mobileControls again and unfreezes time.
        Dialogs.ClearUI();
        Manager.CAdd.SetActive(true);
        Manager.closeCAdds();
        Assert.False(Manager.CAdd.activeSelf);
        Assert.True(Dialogs.PauseBtn.activeSelf && Dialogs.mobileControls.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // ShowAltAdds prints the gameplay-end interstitial id.
        Assert.Contains(MoPubAds._interstitialOnGpEndId, Output(Manager.ShowAltAdds));
    }

    [Fact]
    public void MissionSetsUpTheLevel()
    {
        // For level 5 with horse 1, the mission makes player[1] the tagged player, places it at
        // playerpos[5] with that rotation, enables opponent 5 but not opponent 4, and uses skybox
        // 5.
        Play(level: 5, horse: 1);
        MissionController_racing624 mission = Mission;
        GameObject truck = mission.player[1];
        Assert.Same(truck, Player);
        Assert.Equal(mission.playerpos[5].position, truck.transform.position);
        Assert.Equal(mission.playerpos[5].eulerAngles, truck.transform.eulerAngles);
        Assert.True(mission.Enemyplayer[5].activeSelf);
        Assert.False(mission.Enemyplayer[4].activeSelf);
        Assert.Same(mission.skyboxes[5], RenderSettings.skybox);
        Assert.StartsWith("Ride your bike", mission.missionstatement.text);

        // On level 5, nine Counter_enemy calls end play: after eight the controls still show, and
        // the ninth hides GameControls.
        for (int i = 1; i < 9; i++) mission.Counter_enemy();
        Assert.True(Dialogs.GameControls.activeSelf);
        mission.Counter_enemy();
        Assert.False(Dialogs.GameControls.activeSelf);
    }

    [Fact]
    public void BeatingTheLastOpponentWinsFiveSecondsLater()
    {
        Play(level: 3);
        foreach (string key in new[] { "Playerselect1", "UnlockedHorse", "Tank1" }) PlayerPrefs.SetInt(key, 4);
        // Level 3 ends after three Counter_enemy calls: the controls hide at once, but the success
        // panel comes only after 5 s, checked at 4.9 s and again 0.2 s later.
        for (int i = 0; i < 3; i++) Mission.Counter_enemy();
        Assert.False(Dialogs.GameControls.activeSelf);
        EngineHost.Run(4.9f);
        Assert.False(Dialogs.successPanel.activeSelf);

        // Output wraps only the last 0.2 s, so the captured text holds what the 5 s win step
        // printed.
        string log = Output(() => EngineHost.Run(0.2f));
        Assert.True(Dialogs.successPanel.activeSelf);
        Assert.True(Dialogs.GetComponent<AudioSource>().isPlaying);
        Assert.Contains(MoPubAds._interstitialOnGpEndId, log);
        // Every AudioSource on the player must be disabled after the win; the predicate form fails
        // if any one is still enabled.
        Assert.DoesNotContain(Player.GetComponents<AudioSource>(), s => s.enabled);
        Assert.Equal(0, Time.timeScale);
        // Level index 3 becomes 4: the progress that stood at 4 goes up by one; LevelOpen is
        // written as the build index plus 4.
        Assert.Equal(4, GlobalScripts.CurrLevelIndex);
        Assert.Equal(5, PlayerPrefs.GetInt("Playerselect1"));
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedHorse"));
        Assert.Equal(5, PlayerPrefs.GetInt("Tank1"));
        Assert.Equal(Scenes.LevelScene + 4, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void FailingShowsTheFailedOrTimesUpPanel()
    {
        Play();
        // Touching Water starts a 2 s fail delay, checked at 1.9 s and 2.1 s; the failed panel
        // then shows with music stopped, the end interstitial printed and time frozen.
        Scenes.Touch(Player, GameObject.Find("Water"));
        EngineHost.Run(1.9f);
        Assert.False(Dialogs.failedPanel.activeSelf);
        string log = Output(() => EngineHost.Run(0.2f));
        Assert.True(Dialogs.failedPanel.activeSelf);
        Assert.False(Music.isPlaying);
        Assert.Contains(MoPubAds._interstitialOnGpEndId, log);
        Assert.Equal(0, Time.timeScale);

        // On level 2, onfailcondition shows the TimesUp panel at once and hides the controls;
        // RuleTests checks that level 4 takes a delayed path instead.
        Play(level: 2);
        Mission.onfailcondition();
        Assert.True(Dialogs.TimesUpPanel.activeSelf);
        Assert.False(Dialogs.GameControls.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ObjectivesMoveOnBehindAFade()
    {
        Play();
        Objective[] all = Objectives.AllObjectives[0].All;
        GameObject checkpoint = all[0].AsociatedObjects[0].AObject;
        Assert.True(checkpoint.activeSelf);
        Assert.DoesNotContain(all[1].AsociatedObjects, a => a.AObject.activeSelf);

        // Progressed starts a fade: at 0.5 s the fade object is up and the first checkpoint is
        // still shown; by 1.1 s the first objective's objects are hidden and the second's are
        // shown; by 2.2 s the fade object is gone.
        Objectives.Progressed();
        EngineHost.Run(0.5f);
        Assert.True(Objectives.toFade.gameObject.activeSelf);
        Assert.True(checkpoint.activeSelf);
        EngineHost.Run(0.6f);
        Assert.False(checkpoint.activeSelf);
        Assert.All(all[1].AsociatedObjects, a => Assert.True(a.AObject.activeSelf));
        EngineHost.Run(1.1f);
        Assert.False(Objectives.toFade.gameObject.activeSelf);

        // The second objective of level 0 needs two kills: one leaves the controls up, and the
        // second completes it and ends play.
        Objectives.EnemyKilled();
        Assert.True(Dialogs.GameControls.activeSelf);
        Objectives.EnemyKilled();
        Assert.False(Dialogs.GameControls.activeSelf);
    }

    [Fact]
    public void CheckpointCountsOnceAndMarksTheRun()
    {
        Play();
        GameObject checkpoint = GameObject.Find("CheckPoint");
        // A second touch must not count again: the checkpoint is hidden, Progress stays 1, and the
        // static gameplay flag, which Open clears, is set.
        Scenes.Touch(checkpoint, Player);
        Scenes.Touch(checkpoint, Player);
        Assert.False(checkpoint.activeSelf);
        Assert.Equal(1, Objectives.Progress);
        Assert.True(CheckPoint.gameplay);
    }

    [Fact]
    public void NitroBoostsTheCarAndComesBack()
    {
        Play();
        GameObject nitro = GameObject.Find("Nitro");
        Rigidbody body = Player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 20);
        // Scenes.NitroCollider supplies the car collider that the pickup reacts to; touching with
        // Player itself leaves the speed alone, as RuleTests checks. The boost must raise z above
        // 20, and the pickup comes back after 5 s.
        Scenes.Touch(nitro, Scenes.NitroCollider(Player));
        Assert.True(body.velocity.z > 20);
        Assert.False(nitro.activeSelf);
        EngineHost.Run(4.9f);
        Assert.False(nitro.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(nitro.activeSelf);
    }

    [Fact]
    public void TransformPickupReplacesTheCar()
    {
        Play();
        GameObject car = Player;
        GameObject pickup = GameObject.Find("TransformPickup");
        TransformOnCollision transform = pickup.GetComponent<TransformOnCollision>();
        Assert.Contains(pickup.GetComponent<MeshRenderer>().material, transform.Transform_mat);
        // Speed, position, rotation and spawn point are each set to a distinct value so the test
        // can see every one copied to the replacement truck.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 25);
        car.transform.position = new Vector3(5, 0, 50);
        car.transform.eulerAngles = new Vector3(0, 45, 0);
        car.GetComponent<CarController_racing625>().spawnPoint = Mission.playerpos[2];

        Scenes.Touch(pickup, car);
        GameObject truck = Mission.player[1];
        Assert.False(car.activeSelf);
        Assert.Same(truck, Player);
        Assert.Equal(new Vector3(0, 0, 25), truck.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(5, 0, 50), truck.transform.position);
        Assert.Equal(new Vector3(0, 45, 0), truck.transform.eulerAngles);
        Assert.Same(Mission.playerpos[2], truck.GetComponent<CarController_racing625>().spawnPoint);
        Assert.Same(truck.transform, Camera.main.GetComponent<SmoothFollow_racing625>().target);
        // The truck's first renderer material is transparent (RenderType tag, render queue 3000)
        // for 2 s and then reverts to an empty tag and queue -1, while the pickup's sound is
        // enabled only during that time.
        Material paint = truck.GetComponentsInChildren<MeshRenderer>()[0].material;
        Assert.Equal("Transparent", paint.GetTag("RenderType", false));
        Assert.Equal(3000, paint.renderQueue);
        Assert.True(pickup.GetComponent<AudioSource>().enabled);

        EngineHost.Run(1.9f);
        Assert.Equal(3000, paint.renderQueue);
        EngineHost.Run(0.2f);
        Assert.Equal("", paint.GetTag("RenderType", false));
        Assert.Equal(-1, paint.renderQueue);
        Assert.False(pickup.GetComponent<AudioSource>().enabled);

        // changecarmaterial must leave the pickup using one of the Transform_mat materials, and
        // Explosion must leave no DarkEffect1 object in the scene.
        transform.changecarmaterial();
        Assert.Contains(pickup.GetComponent<MeshRenderer>().material, transform.Transform_mat);
        transform.Explosion();
        Assert.Null(GameObject.Find("DarkEffect1"));
    }

    [Fact]
    public void PauseResumeAndTheDialogButtons()
    {
        Play();
        // Pausing prints the selection interstitial id and freezes time; resuming prints the smart
        // banner request and restores timeScale 1.
        Assert.Contains(MoPubAds._interstitialOnSelectionId, Output(Manager.OnTapPause));
        Assert.True(Dialogs.pausedPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("request_smart_banner", Output(Manager.OnTapResume));
        Assert.False(Dialogs.pausedPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // The player panel freezes and restores time the same way the pause panel does.
        Dialogs.Dia_SelectPlayer();
        Assert.True(Dialogs.PlayerPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Dialogs.Dia_ResumePlayerPanel();
        Assert.False(Dialogs.PlayerPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Music is stopped first so the check proves that Btn_Resume starts it again.
        Music.Stop();
        Dialogs.Btn_Resume();
        Assert.True(Music.isPlaying && Dialogs.PauseBtn.activeSelf);

        GameManager_racing625 before = Manager;
        // Restart reloads the level, so after a Frame the manager instance differs from the one
        // held before.
        Manager.OnTapRestart();
        EngineHost.Frame();
        Assert.NotSame(before, Manager);
        Assert.Equal(Scenes.LevelScene, Scene);

        GlobalScripts.CurrLevelIndex = 1;
        Manager.OnTapNext();
        EngineHost.Frame();
        Assert.True(Mission.Enemyplayer[1].activeSelf);

        Manager.OnTapMain();
        EngineHost.Frame();
        Assert.Equal(Scenes.MenuScene, Scene);
    }

    [Fact]
    public void RateUsOpensTheStoreOrCompletesLater()
    {
        Play();
        // Later closes the rate panel and shows the success panel; CurrLevelIndex goes from 0 to 1
        // and RateSeen is stored as 1.
        Manager.OnSuccessRate();
        Assert.True(Dialogs.RateUsPanel.activeSelf);
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, Output(Manager.OnRated));
        Manager.OnLater();
        Assert.False(Dialogs.RateUsPanel.activeSelf);
        Assert.True(Dialogs.successPanel.activeSelf);
        Assert.Equal(1, GlobalScripts.CurrLevelIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("RateSeen"));
    }

    [Fact]
    public void EachPressMovesToTheNextCameraView()
    {
        Open(Scenes.LevelScene);
        InGameCameraHandling views = InGameCameraHandling.instance;
        Image touch = views.TouchImg.GetComponent<Image>();
        Animator animation = views.TouchImg.GetComponent<Animator>();
        // Camera views cycle on each press: modes 1, 2 and 3 keep the main camera active with the
        // touch image off, the fourth press hides the main camera and enables the touch image and
        // its animator, the fifth returns to mode 0 and the sixth starts again at 1.
        foreach (int mode in new[] { 1, 2, 3 })
        {
            views.SwitchCamera();
            Assert.Equal(mode, views.MainCam.cameraMode);
            Assert.True(views.MainCam.gameObject.activeSelf);
            Assert.False(touch.enabled);
        }
        views.SwitchCamera();
        Assert.False(views.MainCam.gameObject.activeSelf);
        Assert.True(touch.enabled && animation.enabled);
        views.SwitchCamera();
        Assert.Equal(0, views.MainCam.cameraMode);
        Assert.True(views.MainCam.gameObject.activeSelf);
        Assert.False(touch.enabled || animation.enabled);
        views.SwitchCamera();
        Assert.Equal(1, views.MainCam.cameraMode);
    }

    [Fact]
    public void LevelEffectsAndReset()
    {
        Play();
        // Music is stopped first so the check proves that playeffectonbuild starts it along with
        // the fire.
        Music.Stop();
        Mission.playeffectonbuild();
        Assert.True(Mission.fire.activeSelf);
        Assert.True(Music.isPlaying);

        Material[] before = Mission.building.GetComponent<Renderer>().materials;
        // changebuildmat replaces only the building's first material slot with Mission.mat and
        // keeps the second.
        Mission.changebuildmat();
        Material[] after = Mission.building.GetComponent<Renderer>().materials;
        Assert.Equal(new[] { Mission.mat, before[1] }, after);

        GameObject car = Player;
        // The car is moved and set moving first, so Reset can be seen putting it back on its spawn
        // point with zero velocity.
        car.transform.position = new Vector3(3, 0, 40);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Mission.Reset();
        Assert.Equal(car.GetComponent<CarController_racing625>().spawnPoint.position, car.transform.position);
        Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void QuittingDuringALevelStoresTheInventoryFlag()
    {
        Play();
        // Quitting during a level writes InventoryStoredToLoad = 1, after Open has wiped
        // PlayerPrefs.
        Application.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("InventoryStoredToLoad"));
    }
}
