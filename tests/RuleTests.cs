/*
 * Covers the boundary cases and branches behind the features that JobTests drives, using the same
 * SceneTest helpers. The cases are out-of-range stored values, wrap-around, repeated or late
 * calls, contacts from the wrong object or of the wrong kind, and level-specific paths. Most tests
 * set one piece of state by hand after Open or Play, such as a PlayerPrefs key, a static field or
 * an objective's enemy count. They then check that the game changes exactly what it should, or
 * nothing at all.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on, grouped by job.</summary>
public class RuleTests : SceneTest
{
    // Horse selection

    [Theory]
    [InlineData(0, 1)]
    [InlineData(9, 7)]
    public void StoredLevelCountIsKeptBetweenOneAndSeven(int stored, int kept)
    {
        // The menu is opened first so the key can be written after Open's wipe; the selection
        // scene is then loaded directly, because going through Open again would delete the key.
        Open(Scenes.MenuScene);
        PlayerPrefs.SetInt("Playerselect1", stored);
        EngineHost.Load(Scenes.SelectionScene);
        EngineHost.Frame();
        // A stored 0 is raised to 1 and a stored 9 is cut to 7, both in PlayerPrefs and in the
        // selection's levelOpen field.
        Assert.Equal(kept, PlayerPrefs.GetInt("Playerselect1"));
        Assert.Equal(kept, Scenes.Find<HorseSelection_racing625>("HorseSelection").levelOpen);
    }

    [Fact]
    public void HorsesWrapAtBothEnds()
    {
        Open(Scenes.SelectionScene);
        HorseSelection_racing625 selection = Scenes.Find<HorseSelection_racing625>("HorseSelection");
        // From the first horse, ShowPrevious wraps to the last (index 2, stored as SelectedHorse
        // 2), and ShowNext from there wraps back to index 0.
        selection.ShowPrevious();
        Assert.Equal(new[] { false, false, true }, selection.GOList.Select(h => h.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedHorse"));
        selection.ShowNext();
        Assert.Equal(new[] { true, false, false }, selection.GOList.Select(h => h.activeSelf));
    }

    // Level start

    [Fact]
    public void ClosingTheAdLeavesMobileControlsHiddenWithoutObj1()
    {
        Play();
        Dialogs.ClearUI();
        // With obj1 inactive, closeCAdds shows the pause button but leaves the mobile controls
        // hidden.
        Manager.obj1.SetActive(false);
        Manager.closeCAdds();
        Assert.False(Dialogs.mobileControls.activeSelf);
        Assert.True(Dialogs.PauseBtn.activeSelf);
    }

    // Winning

    [Fact]
    public void ASecondSuccessInTheLevelChangesNothing()
    {
        // Snapshots the three progress values so the second OnSuccess can be compared with the
        // first.
        int[] Progress() { return new[] { GlobalScripts.CurrLevelIndex, PlayerPrefs.GetInt("Playerselect1"), PlayerPrefs.GetInt("LevelOpen") }; }
        Play();
        Manager.OnSuccess();
        int[] progress = Progress();
        // The second OnSuccess must print no end interstitial and leave the snapshot unchanged.
        Assert.DoesNotContain(MoPubAds._interstitialOnGpEndId, Output(Manager.OnSuccess));
        Assert.Equal(progress, Progress());
    }

    [Fact]
    public void ProgressAheadOfTheWonLevelIsNotLowered()
    {
        Play(level: 3);
        // Playerselect1 7, UnlockedHorse 6 and Tank1 7 are above the 5 that a level 3 win writes
        // and stay as set; LevelOpen preset to LevelScene + 1 also stays, although a win from
        // unset keys writes LevelScene + 4.
        PlayerPrefs.SetInt("Playerselect1", 7);
        PlayerPrefs.SetInt("UnlockedHorse", 6);
        PlayerPrefs.SetInt("Tank1", 7);
        PlayerPrefs.SetInt("LevelOpen", Scenes.LevelScene + 1);
        Manager.OnSuccess();
        Assert.Equal(7, PlayerPrefs.GetInt("Playerselect1"));
        Assert.Equal(6, PlayerPrefs.GetInt("UnlockedHorse"));
        Assert.Equal(7, PlayerPrefs.GetInt("Tank1"));
        Assert.Equal(Scenes.LevelScene + 1, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void ProgressBehindTheWonLevelIsRaised()
    {
        Play(level: 3);
        // Playerselect1 at 2 is raised to 5, and Tank1, unset after Open's wipe, also becomes 5.
        PlayerPrefs.SetInt("Playerselect1", 2);
        Manager.OnSuccess();
        Assert.Equal(5, PlayerPrefs.GetInt("Playerselect1"));
        Assert.Equal(5, PlayerPrefs.GetInt("Tank1"));
    }

    // Failing

    [Fact]
    public void FailAfterACheckpointTriggerFailsNothing()
    {
        Play();
        // After the checkpoint trigger, a Water contact shows no failed panel even 2.5 s later,
        // past the usual 2 s delay.
        Scenes.Touch(GameObject.Find("CheckPoint"), Player);
        Scenes.Touch(Player, GameObject.Find("Water"));
        EngineHost.Run(2.5f);
        Assert.False(Dialogs.failedPanel.activeSelf);
    }

    [Fact]
    public void TriggerNotTaggedFailFailsNothing()
    {
        Play();
        // Touching Nitro instead of Water shows no failed panel within 2.5 s.
        Scenes.Touch(Player, GameObject.Find("Nitro"));
        EngineHost.Run(2.5f);
        Assert.False(Dialogs.failedPanel.activeSelf);
    }

    [Fact]
    public void TimeRunningOutOnLevelFourFailsSixSecondsLater()
    {
        Play(level: 4);
        // On level 4, onfailcondition hides the pause button but shows no TimesUp panel; the
        // failed panel comes 6 s later, checked at 5.9 s and 6.1 s.
        Mission.onfailcondition();
        Assert.False(Dialogs.PauseBtn.activeSelf);
        Assert.False(Dialogs.TimesUpPanel.activeSelf);
        EngineHost.Run(5.9f);
        Assert.False(Dialogs.failedPanel.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(Dialogs.failedPanel.activeSelf);
        Assert.False(Dialogs.TimesUpPanel.activeSelf);
    }

    // Objectives

    [Fact]
    public void KillOnAnObjectiveThatIsNotKillChangesNothing()
    {
        Play();
        // The first objective of level 0 is not a kill objective, so EnemyKilled leaves Progress
        // at 0 and starts no fade.
        Objectives.EnemyKilled();
        Assert.Equal(0, Objectives.Progress);
        Assert.False(Objectives.toFade.gameObject.activeSelf);
    }

    [Fact]
    public void KillPastZeroStillCompletesTheObjective()
    {
        Play();
        // After the first objective passes and its fade ends within 2.2 s, Enemies is forced to 0;
        // one kill still takes Progress to 2 and ends play.
        Objectives.Progressed();
        EngineHost.Run(2.2f);
        Objectives.Enemies = 0;
        Objectives.EnemyKilled();
        Assert.Equal(2, Objectives.Progress);
        Assert.False(Dialogs.GameControls.activeSelf);
    }

    [Fact]
    public void PassingTheLastObjectiveWinsWithoutAFade()
    {
        Play();
        Objectives.Progressed();
        EngineHost.Run(2.2f);
        // The second Progressed completes the last objective: no fade starts, the controls hide at
        // once, and the success panel is up by 5.1 s.
        Objectives.Progressed();
        Assert.False(Objectives.toFade.gameObject.activeSelf);
        Assert.False(Dialogs.GameControls.activeSelf);
        EngineHost.Run(5.1f);
        Assert.True(Dialogs.successPanel.activeSelf);
    }

    // Checkpoint

    [Fact]
    public void ContactNotTaggedPlayerDoesNothing()
    {
        Play();
        GameObject checkpoint = GameObject.Find("CheckPoint");
        // Water is sent both as a trigger and as a collision, and in each case the checkpoint
        // stays shown with Progress 0.
        Scenes.Touch(checkpoint, GameObject.Find("Water"));
        checkpoint.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Water").GetComponent<Collider>()));
        Assert.True(checkpoint.activeSelf);
        Assert.Equal(0, Objectives.Progress);
    }

    [Fact]
    public void CollisionContactMovesOnWithoutMarkingTheRun()
    {
        Play();
        GameObject checkpoint = GameObject.Find("CheckPoint");
        // A collision from the player advances Progress and hides the checkpoint but leaves
        // CheckPoint.gameplay false, so a later Water contact still fails after 2.1 s, unlike the
        // trigger case above.
        checkpoint.SendMessage("OnCollisionEnter", new Collision(Player.GetComponent<Collider>()));
        Assert.False(checkpoint.activeSelf);
        Assert.Equal(1, Objectives.Progress);
        Assert.False(CheckPoint.gameplay);
        Scenes.Touch(Player, GameObject.Find("Water"));
        EngineHost.Run(2.1f);
        Assert.True(Dialogs.failedPanel.activeSelf);
    }

    // Pickups

    [Fact]
    public void ColliderNotTaggedCarIsNotBoosted()
    {
        Play();
        GameObject nitro = GameObject.Find("Nitro");
        Rigidbody body = Player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 20);
        // Touching with Player itself rather than Scenes.NitroCollider leaves the speed at 20 and
        // the pickup shown.
        Scenes.Touch(nitro, Player);
        Assert.Equal(new Vector3(0, 0, 20), body.velocity);
        Assert.True(nitro.activeSelf);
    }

    [Fact]
    public void ObjectWithoutVehicleInfoIsNotReplaced()
    {
        Play();
        GameObject pickup = GameObject.Find("TransformPickup");
        // Water has no vehicle data: the pickup's renderer stays enabled and player[0] remains the
        // player.
        Scenes.Touch(pickup, GameObject.Find("Water"));
        Assert.True(pickup.GetComponent<MeshRenderer>().enabled);
        Assert.Same(Mission.player[0], Player);
    }

    [Fact]
    public void VehicleOfAnotherKindIsNotReplaced()
    {
        // With horse 2 the player is neither player[0] nor player[1]; it stays active, neither of
        // those is switched on, and the pickup's BoxCollider stays enabled.
        Play(horse: 2);
        GameObject bike = Player;
        GameObject pickup = GameObject.Find("TransformPickup");
        Scenes.Touch(pickup, bike);
        Assert.True(bike.activeSelf);
        Assert.False(Mission.player[0].activeSelf || Mission.player[1].activeSelf);
        Assert.True(pickup.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void OnlyVehicleInTheListIsReplacedByItself()
    {
        Play();
        GameObject car = Player;
        TransformOnCollision transform = GameObject.Find("TransformPickup").GetComponent<TransformOnCollision>();
        // With VehicalMachine holding only the current car, the swap can only pick that same car,
        // so Player is unchanged.
        transform.VehicalMachine = new[] { car };
        TransformOnCollision.currentobj = car;
        Scenes.Touch(transform.gameObject, car);
        Assert.Same(car, Player);
    }

    // Next

    [Fact]
    public void NextFromLevelNineGoesBackToZero()
    {
        Play();
        // Next from index 9 wraps to 0, and the reloaded level enables opponent 0.
        GlobalScripts.CurrLevelIndex = 9;
        Manager.OnTapNext();
        EngineHost.Frame();
        Assert.Equal(0, GlobalScripts.CurrLevelIndex);
        Assert.True(Mission.Enemyplayer[0].activeSelf);
    }
}
