/*
 * Drives the menu scenes as a player would, through the host's click, key and net commands. After
 * each step it checks the active scene, the shown sprites and texts, the shared GlobalVars values
 * and what is kept in PlayerPrefs. A scene reads money and locks from PlayerPrefs when it loads,
 * so a test writes them before the clicks that reach that scene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The screens before a level, played from Inicio.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void TitleScreenStartLoadsMainMenu()
    {
        Run("click pulsoStart");
        Assert.Equal("MenuPrincipal", Scene);
    }

    [Fact]
    public void MainMenuResetsStateAndItsButtonsAndEscapeLoadTheirScenes()
    {
        // Leftover values from a finished game are set first, so loading MenuPrincipal visibly
        // resets them: level and stage go back to 1, truck to 0, and all three flags are cleared.
        GlobalVars.GAME_LEVEL = 4;
        GlobalVars.GAME_FASE = 3;
        GlobalVars.PLAYER_TRUCK = 2;
        GlobalVars.FINISH = GlobalVars.GAME_OVER = GlobalVars.NEED_STOP = true;
        Run("click pulsoStart");
        Assert.Equal((1, 1, 0), (GlobalVars.GAME_LEVEL, GlobalVars.GAME_FASE, GlobalVars.PLAYER_TRUCK));
        Assert.False(GlobalVars.FINISH || GlobalVars.GAME_OVER || GlobalVars.NEED_STOP);
        Run("click pulsoSettings");
        Assert.Equal("Settings", Scene);
        // Each Escape from a submenu returns to MenuPrincipal before the next button is clicked,
        // and the last Escape, from MenuPrincipal itself, returns to Inicio.
        Run("key Escape", "click pulsoControls");
        Assert.Equal("Controls", Scene);
        Run("key Escape", "click pulsoNewGame");
        Assert.Equal("SelectTruck", Scene);
        Run("key Escape");
        Assert.Equal("MenuPrincipal", Scene);
        Run("key Escape");
        Assert.Equal("Inicio", Scene);
    }

    [Fact]
    public void ControlsPagesWrapBothWaysAndBackReturnsToMenu()
    {
        Run("click pulsoStart", "click pulsoControls");
        Assert.Equal("info1", Sprite("Info"));
        Run("click pulsoFlechaDerecha");
        Assert.Equal("info2", Sprite("Info"));
        // Controls has two pages, so both arrows wrap: right from info2 gives info1, and left from
        // info1 gives info2.
        Run("click pulsoFlechaDerecha");
        Assert.Equal("info1", Sprite("Info"));
        Run("click pulsoFlechaIzquierda");
        Assert.Equal("info2", Sprite("Info"));
        Run("click pulsoBack");
        Assert.Equal("MenuPrincipal", Scene);
    }

    [Fact]
    public void SettingsTogglesFlipIconsAndBackRestoresThem()
    {
        Run("click pulsoStart", "click pulsoSettings", "click pulsoSound", "click pulsoVibration");
        Assert.False(GlobalVars.TIENE_SONIDO || GlobalVars.TIENE_VIBRACION);
        Assert.Equal(("soundOff", "vibrationOff"), (Sprite("Sound"), Sprite("Vibration")));
        // Back discards the page's toggles, so reopening Settings shows both on again, while Save
        // and Escape in the next test keep them.
        Run("click pulsoBack", "click pulsoSettings");
        Assert.True(GlobalVars.TIENE_SONIDO && GlobalVars.TIENE_VIBRACION);
        Assert.Equal(("soundOn", "vibrationOn"), (Sprite("Sound"), Sprite("Vibration")));
    }

    [Theory]
    [InlineData("click pulsoSave")]
    [InlineData("key Escape")]
    public void SettingsSaveAndEscapeKeepTheToggles(string leave)
    {
        Run("click pulsoStart", "click pulsoSettings", "click pulsoSound", leave);
        Assert.Equal("MenuPrincipal", Scene);
        Assert.False(GlobalVars.TIENE_SONIDO);
    }

    [Fact]
    public void TruckChoiceWrapsLocksOthersAndOkSetsTheTruck()
    {
        // Lock keys count trucks from 1 and PLAYER_TRUCK counts from 0, so Truck_3_Lock opens the
        // truck shown as truck3 and OK stores 2. The first truck needs no key.
        PlayerPrefs.SetInt("Truck_3_Lock", 1);
        // One step left from the first truck wraps to the fifth, truck5, which is locked, so OK is
        // hidden.
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoFlechaIzquierda");
        Assert.Equal("truck5", Sprite("Truck"));
        Assert.True(On("TruckLock"));
        Assert.False(On("BtnOk"));
        Run("click pulsoFlechaDerecha");
        Assert.Equal("truck1", Sprite("Truck"));
        Assert.False(On("TruckLock"));
        Run("click pulsoFlechaDerecha", "click pulsoFlechaDerecha");
        Assert.Equal("truck3", Sprite("Truck"));
        Assert.True(On("BtnOk"));
        Run("click pulsoOk");
        Assert.Equal(2, GlobalVars.PLAYER_TRUCK);
        Assert.Equal("SelectLevel", Scene);
    }

    [Fact]
    public void PopupBlocksArrowsOkAndBackUntilEscapeClosesIt()
    {
        // While the unlock popup is open, the arrow, OK and Back clicks do nothing: the sprite
        // stays truck1 and the scene stays SelectTruck.
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoUnlockTruck", "click pulsoFlechaDerecha", "click pulsoOk", "click pulsoBack");
        Assert.Equal("truck1", Sprite("Truck"));
        Assert.Equal("SelectTruck", Scene);
        Run("key Escape");
        Assert.False(On("UnlockTruck"));
        Run("click pulsoFlechaDerecha");
        Assert.Equal("truck2", Sprite("Truck"));
    }

    [Fact]
    public void UnlockWithAThousandTakesItAndOpensTheTruck()
    {
        PlayerPrefs.SetInt("Money", 1000);
        // An unlock costs 1000, so a balance of exactly 1000 drops to 0 and Truck_2_Lock is
        // written for the second truck.
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoFlechaDerecha", "click pulsoUnlockTruck", "click pulsoYesUnlock");
        Assert.Equal(0, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck_2_Lock", 0));
        Assert.False(On("TruckLock") || On("UnlockTruck"));
        Assert.True(On("BtnOk"));
    }

    [Theory]
    [InlineData("on", "VideoReward")]
    [InlineData("off", "NoMoney")]
    public void UnlockWithLessOpensVideoOnlineOrNoMoneyOffline(string net, string popup)
    {
        PlayerPrefs.SetInt("Money", 999);
        // At one coin short nothing is taken, and the popup that replaces the unlock popup depends
        // on the net state set first.
        Run("net " + net, "click pulsoStart", "click pulsoNewGame", "click pulsoFlechaDerecha", "click pulsoUnlockTruck", "click pulsoYesUnlock");
        Assert.Equal(999, Money);
        Assert.True(On(popup));
        Assert.False(On("UnlockTruck"));
        Assert.True(On("TruckLock"));
    }

    [Fact]
    public void NoMoneyOkClosesThePopupAndFreesTheArrows()
    {
        Run("net off", "click pulsoStart", "click pulsoNewGame", "click pulsoUnlockTruck", "click pulsoYesUnlock", "click pulsoOkNoMoney", "click pulsoFlechaDerecha");
        Assert.False(On("NoMoney"));
        Assert.Equal("truck2", Sprite("Truck"));
    }

    [Fact]
    public void VideoWithoutALoadedOneForcesAnAdAndPaysAtOnce()
    {
        // No rewarded video is loaded, so an interstitial is shown in its place and the 150 reward
        // is paid at once.
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoUnlockTruck", "click pulsoYesUnlock", "click pulsoVerVideo");
        Assert.Contains("[ad] interstitial shown", printed.ToString());
        Assert.Equal(150, Money);
        Assert.Equal("150 $", Text("Money"));
        Assert.False(On("VideoReward"));
    }

    [Fact]
    public void LoadedVideoPaysOnceThroughTheRewardNotTheClose()
    {
        Run("click pulsoStart", "click pulsoNewGame");
        // A loaded video takes the rewarded path; a balance of 150 rather than 300 shows the
        // reward is paid only once.
        Obj("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().LoadVideoForTest();
        Run("click pulsoVerVideo");
        Assert.Contains("[ad] rewarded video shown", printed.ToString());
        Assert.DoesNotContain("interstitial", printed.ToString());
        Assert.Equal(150, Money);
    }

    [Fact]
    public void VideoOfflineOnlyShowsTheToast()
    {
        // The net is cut only after SelectTruck is reached, so the click just shows the toast and
        // pays nothing.
        Run("click pulsoStart", "click pulsoNewGame", "net off", "click pulsoVerVideo");
        Assert.Contains("[toast] You need internet connection", printed.ToString());
        Assert.Equal(0, Money);
    }

    [Fact]
    public void LevelChoiceOpensUnlockedLevelsAndLoadsTheFirstStage()
    {
        // Only LockLevel3 is written, so level 3 is open while level 2 stays locked, and clicking
        // level 2 leaves the loading screen hidden.
        PlayerPrefs.SetInt("LockLevel3", 1);
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoOk");
        Assert.True(On("Lock2"));
        Assert.False(On("Lock3"));
        Run("click pulsoNivel 2");
        Assert.Equal("SelectLevel", Scene);
        Assert.False(On("Loading"));
        var levels = Obj("Controller").GetComponent<LevelSelectionController>();
        // Two direct calls in one frame: the first chosen level wins, so the later call for level
        // 1 leaves GAME_LEVEL at 3, and the next frame loads the first stage.
        levels.pulsoNivel(3);
        levels.pulsoNivel(1);
        Assert.True(On("Loading"));
        Assert.Equal(3, GlobalVars.GAME_LEVEL);
        Run("frames 1");
        Assert.Equal("Game_1_Collect", Scene);
    }
}
