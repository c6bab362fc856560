/*
 * Plays the four stage scenes, each loaded directly with Stage or reached through the menus. The
 * host is fed frames, truck speeds, trigger enter, stay and exit events, clicks and key presses.
 * The checks read which objects are active, transform poses, GlobalVars.TIEMPO_PARTIDA, money,
 * Time.timeScale and the next scene. PLAYER_TRUCK, TIENE_VIBRACION and TIENE_SONIDO are set before
 * Stage because a stage reads them when it loads.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The four stages on the example's map, and the rules they rest on.
/// </summary>
public class StageTests : Play
{
    /// <summary>
    /// Each row lists, separated by spaces, the objects a freshly loaded stage at level 1 must show
    /// and the objects it must hide.
    /// </summary>
    [Theory]
    [InlineData("Game_1_Collect", "Acelerador Freno BtnCamera ControlesA CierreVertedero ExcavatorTruck TransportTruck Obra1Activa Obra1Monton0",
        "ControlesB ControlesC CierreObra1 Obra1Cerrada Obra1Monton4 Pause Success GameOver Loading")]
    [InlineData("Game_2_Demolition", "ControlesB CierreVertedero DemolitionTruck Obra1Activa Obra1Monton0",
        "Acelerador Freno BtnCamera ControlesA TransportTruck ExcavatorTruck CierreObra1")]
    [InlineData("Game_3_Excavator", "ControlesC ExcavatorTruck TransportTruck Obra1Monton4",
        "Acelerador BtnCamera ControlesA Obra1Monton0 CierreObra2")]
    [InlineData("Game_4_Transport", "Acelerador BtnCamera ControlesA CierreObra1 CierreObra2 CierreObra3 CamionEscombros1 Obra1Monton4",
        "CierreVertedero ExcavatorTruck CamionEscombros2 CamionEscombros3")]
    public void StageSetUpShowsItsOwnPartsOnly(string scene, string on, string off)
    {
        Stage(scene);
        foreach (string name in on.Split(' '))
        {
            Assert.True(On(name), name);
        }
        foreach (string name in off.Split(' '))
        {
            Assert.False(On(name), name);
        }
    }

    [Fact]
    public void StagesPaintTheirVehiclesWithTheChosenTruck()
    {
        // PLAYER_TRUCK 4 is the fifth truck, so every painted part takes the material numbered 5.
        // Demolition is loaded afterwards to check its boom as well.
        GlobalVars.PLAYER_TRUCK = 4;
        Stage("Game_3_Excavator");
        Assert.Equal("body5", Paint("CarroceriaBody"));
        Assert.Equal("capo5", Paint("CarroceriaCapo"));
        Assert.Equal("body5", Paint("ExcavadoraCarroceriaBody"));
        Stage("Game_2_Demolition");
        Assert.Equal("body5", Paint("PlumaBody"));
    }

    static string Paint(string part) => Obj(part).GetComponent<Renderer>().materials[0].name;

    [Theory]
    [InlineData("Game_1_Collect", 1, 150)]
    [InlineData("Game_2_Demolition", 2, 90)]
    [InlineData("Game_3_Excavator", 3, 90)]
    [InlineData("Game_4_Transport", 3, 150)]
    [InlineData("Game_1_Collect", 4, 75)]
    [InlineData("Game_2_Demolition", 5, 45)]
    [InlineData("Game_3_Excavator", 6, 45)]
    [InlineData("Game_4_Transport", 6, 75)]
    public void TimerDependsOnTheStageAndHalvesFromLevelFour(string scene, int level, float seconds)
    {
        Stage(scene, level);
        // Stage has already run one frame, so adding that frame's deltaTime back gives the
        // starting time. That is 150 s for collecting and transport and 90 s for demolition and
        // excavation, halved from level 4 on: transport at level 6 gives 75.
        Assert.Equal(seconds, GlobalVars.TIEMPO_PARTIDA + Time.deltaTime, 3);
    }

    [Theory]
    [InlineData("Game_1_Collect", 2, "2")]
    [InlineData("Game_1_Collect", 3, "3")]
    [InlineData("Game_1_Collect", 4, "1")]
    [InlineData("Game_4_Transport", 5, "2")]
    [InlineData("Game_4_Transport", 6, "3")]
    [InlineData("Game_3_Excavator", 3, "1")]
    public void SiteAndDebrisTruckFollowTheLevelInDrivingStagesOnly(string scene, int level, string site)
    {
        // The open site cycles through 1 to 3 with the level, starting again at 1 from level 4. In
        // the excavator stage site 1 stays open at level 3. Only transport shows a debris truck,
        // and it stands at the same site.
        Stage(scene, level);
        foreach (string n in new[] { "1", "2", "3" })
        {
            Assert.Equal(n == site, On("Obra" + n + "Activa"));
            Assert.Equal(n != site, On("Obra" + n + "Cerrada"));
            if (scene == "Game_4_Transport")
            {
                Assert.Equal(n == site, On("CamionEscombros" + n));
            }
        }
        // Collecting shows the first of the five heaps, heap 0, and the other stages show the
        // last, heap 4.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i == (scene == "Game_1_Collect" ? 0 : 4), On("Obra" + site + "Monton" + i));
        }
    }

    [Fact]
    public void SoundOffInSettingsSilencesTheGameMusicAndListeners()
    {
        Run("click pulsoStart", "click pulsoSettings", "click pulsoSound", "click pulsoSave", "click pulsoNewGame", "click pulsoOk", "click pulsoNivel 1");
        Assert.Equal("Game_1_Collect", Scene);
        Assert.False(Obj("Musica").GetComponent<AudioSource>().enabled);
        Assert.False(Obj("Camara1").GetComponent<AudioListener>().enabled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TimeOutShowsGameOverFreezesTimeAndVibratesIfAllowed(bool vibration)
    {
        GlobalVars.TIENE_VIBRACION = vibration;
        // Level 4 halves demolition to 45 s, so after the loading frame the clock reads 00:44.
        // 2690 more frames leave the stage running, and 20 after that run the clock out.
        Stage("Game_2_Demolition", 4);
        Assert.Equal("TIME : 00:44", Text("Tiempo"));
        Run("frames 2690");
        Assert.False(On("GameOver"));
        Run("frames 20");
        Assert.True(On("GameOver"));
        Assert.Equal("00:00", Text("Tiempo"));
        // Game over freezes time with a scale of 0, and the 750 ms vibration happens only when
        // TIENE_VIBRACION allows it.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(vibration, printed.ToString().Contains("[vibration] 750 ms"));
    }

    [Fact]
    public void StoppingInTheStopZoneFinishesStageOneAndLoadsDemolitionAtOnce()
    {
        // Entering the stop zone at speed 5 shows the sign but finishes nothing, even after 30
        // frames. Slowing to 0.3 inside the zone finishes the stage, loads demolition at once and
        // pays 250.
        Run("click pulsoStart", "click pulsoNewGame", "click pulsoOk", "click pulsoNivel 1", "speed 5", "enter TransportTruck Parada");
        Assert.True(On("Stop"));
        Run("frames 30");
        Assert.False(GlobalVars.FINISH);
        Run("speed 0.3", "frames 2");
        Assert.Equal("Game_2_Demolition", Scene);
        Assert.Equal(250, Money);
    }

    [Theory]
    [InlineData(0.44f, true)]
    [InlineData(0.45f, false)]
    public void StopCountsOnlyUnderPointFortyFive(float speed, bool finished)
    {
        Stage("Game_4_Transport");
        // The threshold is strict: 0.44 finishes and 0.45 does not. The invariant culture keeps a
        // dot in the command's number.
        Run("speed " + speed.ToString(CultureInfo.InvariantCulture), "enter TransportTruck Parada");
        Assert.Equal(finished, GlobalVars.FINISH);
    }

    [Fact]
    public void LeavingTheStopZoneHidesTheSignAndDisarmsTheStop()
    {
        Stage("Game_1_Collect");
        Run("speed 5", "enter TransportTruck Parada", "exit TransportTruck Parada", "speed 0", "frames 2");
        Assert.False(On("Stop"));
        Assert.False(GlobalVars.FINISH);
    }

    [Fact]
    public void FinishTriggerInStageOnePaysItsOwn250OnTopOfTheStages()
    {
        Stage("Game_1_Collect");
        // The finish trigger pays its own 250 on top of the stage's 250, so 250 + 250 = 500, and
        // then goes straight to demolition.
        Run("speed 5", "enter TransportTruck Finish");
        Assert.Equal("Game_2_Demolition", Scene);
        Assert.Equal(500, Money);
    }

    [Theory]
    [InlineData("rotateMachineLeft", 0.05f, 1)]
    [InlineData("rotateMachineRight", -0.24f, -1)]
    public void BoomTurnsAboutPivoteWhileHeldUpToItsLimit(string button, float limit, int side)
    {
        Stage("Game_2_Demolition");
        Transform boom = Obj("Pluma").transform;
        // (y - limit) * side must lie between 0 and 0.0015, so the boom may overshoot its limit
        // slightly but never stops short: left lands in 0.05 to 0.0515, right in -0.2415 to -0.24.
        // The distance to Pivote stays √13, about 3.6056, because the turn keeps the radius.
        Run("click " + button + " true", "frames 600");
        Assert.InRange((boom.localRotation.y - limit) * side, 0f, 0.0015f);
        Assert.Equal(System.Math.Sqrt(13), (boom.position - Obj("Pivote").transform.position).magnitude, 4);
        // Releasing the button stops the turn at once: ten more frames leave y unchanged.
        Run("click " + button + " false");
        float y = boom.localRotation.y;
        Run("frames 10");
        Assert.Equal(y, boom.localRotation.y);
    }

    [Fact]
    public void BoomHoldsStillWithBothButtons()
    {
        Stage("Game_2_Demolition");
        Run("click rotateMachineLeft true", "click rotateMachineRight true");
        float y = Obj("Pluma").transform.localRotation.y;
        Run("frames 30");
        Assert.Equal(y, Obj("Pluma").transform.localRotation.y);
    }

    [Fact]
    public void BallHitsShowEachPhaseUpToTheLastAndFinishDemolitionAfterASecond()
    {
        Stage("Game_2_Demolition");
        // The truck reaching Parada shows phase 0. Each of four ball hits moves one phase on, and
        // a fifth hit keeps phase 4.
        Run("enter Edificio Parada");
        Assert.True(On("EdificioFase0"));
        for (int hit = 1; hit <= 4; hit++)
        {
            Run("enter Edificio Bola");
            for (int phase = 0; phase <= 4; phase++)
            {
                Assert.Equal(phase == hit, On("EdificioFase" + phase));
            }
        }
        Run("enter Edificio Bola");
        Assert.True(On("EdificioFase4"));
        // The last phase loads excavation only after a delay: the scene is still demolition after
        // 55 frames and excavation after 65, with 250 paid.
        Run("frames 55");
        Assert.Equal("Game_2_Demolition", Scene);
        Run("frames 10");
        Assert.Equal("Game_3_Excavator", Scene);
        Assert.Equal(250, Money);
    }

    [Fact]
    public void ExcavatorWalksItsStepsFillsTheTruckAndFinishes()
    {
        Stage("Game_3_Excavator");
        // Raising for 200 frames ends the climb: the arm is at 330 degrees (-30), the slider at z
        // -1, the bucket at 45, and the heap's collider is on.
        Run("click excavadoraUp", "frames 200", "click excavadoraUpRelease");
        Assert.Equal(330, Obj("Brazo").transform.localEulerAngles.z, 2);
        Assert.Equal(-1, Obj("Corredera").transform.localPosition.z, 3);
        Assert.Equal(45, Obj("Pala").transform.localEulerAngles.z, 2);
        Assert.True(Obj("Monticulo").GetComponent<Collider>().enabled);
        Run("click excavadoraDown", "frames 150");
        Assert.False(On("Palada"));
        // The scoop appears only after the bucket enters the heap, and the 150 frames bring the
        // bucket back to 0 degrees.
        Run("enter Monticulo Pala", "frames 150", "click excavadoraDownRelease");
        Assert.True(On("Palada"));
        Assert.Equal(0, Obj("Pala").transform.localEulerAngles.z, 2);
        Run("click excavadoraUp", "frames 100");
        Assert.False(On("CargaEscombros"));
        // The load appears only when the scoop reaches the debris, and then the scoop hides. 61
        // more frames end the stage and pay 250.
        Run("enter Palada Escombros", "frames 70");
        Assert.True(On("CargaEscombros"));
        Assert.False(On("Palada"));
        Run("frames 61");
        Assert.Equal("Game_4_Transport", Scene);
        Assert.Equal(250, Money);
    }

    [Fact]
    public void ExcavatorStepsWalkBackDownBeforeTheHeapIsReady()
    {
        Stage("Game_3_Excavator");
        // Released halfway after 90 frames, the slider is at about -0.5. Lowering then brings both
        // slider and arm back to 0 and leaves the heap's collider off.
        Run("click excavadoraUp", "frames 90", "click excavadoraUpRelease");
        Assert.Equal(-0.5f, Obj("Corredera").transform.localPosition.z, 1);
        Run("click excavadoraDown", "frames 100");
        Assert.Equal(0, Obj("Corredera").transform.localPosition.z);
        Assert.Equal(0, Obj("Brazo").transform.localEulerAngles.z, 2);
        Assert.False(Obj("Monticulo").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TurretTurnsWithinItsLimitsOnlyWhileUpMoveAllows()
    {
        Stage("Game_3_Excavator");
        Transform turret = Obj("Torreta").transform;
        // The turret stops at 300 degrees (-60) one way and at 60 the other. With canGirar false
        // it ignores the buttons.
        Run("click excavadoraIzq", "frames 200");
        Assert.Equal(300, turret.localEulerAngles.y, 2);
        Run("click excavadoraDer", "frames 400", "click excavatorRotationRelease");
        Assert.Equal(60, turret.localEulerAngles.y, 2);
        turret.GetComponent<UpMove>().canGirar = false;
        Run("click excavadoraIzq", "frames 30");
        Assert.Equal(60, turret.localEulerAngles.y, 2);
    }

    [Fact]
    public void TransportFinishShowsSuccessAndOpensTheNextLevel()
    {
        Stage("Game_4_Transport");
        // Two frames after the finish, the success panel shows and time is frozen. The reopened
        // level list then shows level 2 open and level 3 still locked.
        Run("speed 5", "enter TransportTruck Finish", "frames 2");
        Assert.True(On("Success"));
        Assert.Equal(0, Time.timeScale);
        Run("click pulsoExit", "click pulsoNewGame", "click pulsoOk");
        Assert.False(On("Lock2"));
        Assert.True(On("Lock3"));
    }

    [Fact]
    public void LastLevelOpensNoSeventhAndNextLevelStaysAtSix()
    {
        Stage("Game_4_Transport", 6);
        Run("enter TransportTruck Finish", "frames 2");
        Assert.True(On("Success"));
        // At level 6 nothing is written for a level 7, and next level keeps GAME_LEVEL at 6 while
        // reloading the first stage.
        Assert.Equal(0, PlayerPrefs.GetInt("LockLevel7", 0));
        Run("click pulsoNextLevel");
        Assert.Equal(6, GlobalVars.GAME_LEVEL);
        Assert.Equal("Game_1_Collect", Scene);
    }

    [Fact]
    public void PauseFreezesResumeUndoesAndRestartNextLevelAndExitLoadTheirScenes()
    {
        Stage("Game_3_Excavator", 2);
        Run("click pulsoPause");
        // The time left is read after pausing, and with a time scale of 0, ten frames don't change
        // it.
        float left = GlobalVars.TIEMPO_PARTIDA;
        Run("frames 10");
        Assert.True(On("Pause"));
        Assert.Equal(left, GlobalVars.TIEMPO_PARTIDA);
        Run("click pulsoResume");
        Assert.False(On("Pause"));
        Assert.Equal(1, Time.timeScale);
        Run("click pulsoRestart");
        // Restart returns to the first stage at GAME_FASE 1, keeping level 2, and next level from
        // there moves to level 3.
        Assert.Equal(("Game_1_Collect", 1, 2), (Scene, GlobalVars.GAME_FASE, GlobalVars.GAME_LEVEL));
        Run("click pulsoNextLevel");
        Assert.Equal(3, GlobalVars.GAME_LEVEL);
        Run("click pulsoExit");
        Assert.Equal("MenuPrincipal", Scene);
    }

    [Fact]
    public void CameraButtonCyclesTheTrucksCamerasAndListenersFollowTheSound()
    {
        GlobalVars.TIENE_SONIDO = false;
        Stage("Game_1_Collect");
        // The camera button starts from camera 1 and cycles 2, 3, 1. With sound off, the shown
        // camera's listener stays disabled.
        foreach (int shown in new[] { 2, 3, 1 })
        {
            Run("click pulsoCamera");
            for (int n = 1; n <= 3; n++)
            {
                Assert.Equal(n == shown, On("Camara" + n));
            }
            Assert.False(Obj("Camara" + shown).GetComponent<AudioListener>().enabled);
        }
    }

    [Fact]
    public void FrontLoaderTurnsWithinItsSwappedLimitsAndThePlateCounterTurns()
    {
        Stage("Game_1_Collect");
        Transform arm = Obj("BrazoCargador").transform;
        Transform plate = Obj("PlataformaCargador").transform;
        Run("press E", "press R", "frames 200", "release R", "release E");
        // E with R turns the plate to 20 degrees. Q with W then turns the arm to 30 while the
        // plate counter-turns, giving 20 - 30 + 360 = 350. S afterwards takes the arm to 350,
        // which is -10 degrees.
        Assert.InRange(plate.localEulerAngles.z, 19.6f, 20f);
        Run("press Q", "press W", "frames 200");
        Assert.InRange(arm.localEulerAngles.z, 29.6f, 30f);
        Assert.Equal(20 - arm.localEulerAngles.z + 360, plate.localEulerAngles.z, 2);
        Run("release W", "press S", "frames 300");
        Assert.InRange(arm.localEulerAngles.z, 350f, 350.4f);
        Aims("PistonCargador1", "PistonCargador2");
    }

    [Fact]
    public void MiniExcavatorArmSlidesBetweenItsPositions()
    {
        Stage("Game_1_Collect");
        Run("press M", "press I", "frames 90");
        Assert.Equal(1, Obj("BrazoMini").transform.localPosition.z);
        Run("release I", "press K", "frames 150");
        Assert.Equal(-1, Obj("BrazoMini").transform.localPosition.z);
        Aims("PistonMini1", "PistonMini2");
    }

    [Fact]
    public void LiftTogglesByItsAngleOnEachPress()
    {
        Stage("Game_1_Collect");
        Run("key L", "frames 200");
        // -0.3827 is -sin 22.5°, the x part of a 45 degree turn about x. The second L brings that
        // part back to 0.
        Assert.Equal(-0.3827f, Obj("Volquete1").transform.localRotation.x, 3);
        Run("key L", "frames 200");
        Assert.Equal(0, Obj("Volquete1").transform.localRotation.x, 3);
    }

    [Fact]
    public void SuspensionFollowsTheWheelsAndThePivotsSteer()
    {
        Stage("Game_1_Collect");
        // The wheel is moved to height -0.3 and its aim point moved aside. After 30 frames the
        // suspension has taken the wheel's height and the pivot reads 90 degrees.
        Obj("RuedaFL").transform.localPosition = new Vector3(-1, -0.3f, 2);
        Obj("MiraFL").transform.localPosition = new Vector3(-2, 0.5f, 2);
        Run("frames 30");
        Assert.Equal(-0.3f, Obj("SuspensionFL").transform.localPosition.y, 3);
        Assert.Equal(90, Obj("PivoteFL").transform.localEulerAngles.y, 1);
        Aims("BarraA1", "BarraA2");
    }

    /// <summary>
    /// Two parts face each other when a's local z points along the unit vector toward b and b's
    /// local z points the opposite way, each to within 0.001.
    /// </summary>
    static void Aims(string from, string to)
    {
        Transform a = Obj(from).transform;
        Transform b = Obj(to).transform;
        Vector3 toward = b.position - a.position;
        Assert.InRange((a.rotation * new Vector3(0, 0, 1) - toward * (1 / toward.magnitude)).magnitude, 0f, 0.001f);
        Assert.InRange((b.rotation * new Vector3(0, 0, 1) + toward * (1 / toward.magnitude)).magnitude, 0f, 0.001f);
    }

    [Fact]
    public void TruckZonesVibrateAndParkingTurnsItsColliderOffAfter500Stays()
    {
        Stage("Game_1_Collect");
        Run("enter TransportTruck Aparcamiento", "enter TransportTruck DescargaFinal");
        Assert.Contains("[vibration] 100 ms", printed.ToString());
        Assert.Contains("[vibration] 250 ms", printed.ToString());
        // The parking zone counts stay events: after 500 its collider is still on, and the next
        // stay turns it off.
        Run("stay TransportTruck Aparcamiento 500");
        Assert.True(Obj("Aparcamiento").GetComponent<Collider>().enabled);
        Run("stay TransportTruck Aparcamiento");
        Assert.False(Obj("Aparcamiento").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void SandEmitterShowsAtOnceAndTheSandImageAQuarterSecondLater()
    {
        GlobalVars.PLAYER_TRUCK = 2;
        Stage("Game_3_Excavator");
        // Truck index 2 uses the third sand set. After 13 frames its emitter shows but its image
        // does not, one more frame shows the image, and the first set stays hidden.
        Run("click doActivateArena", "frames 13");
        Assert.True(On("EmisorArena3"));
        Assert.False(On("PaladaArena3"));
        Run("frames 1");
        Assert.True(On("PaladaArena3"));
        Assert.False(On("EmisorArena1") || On("PaladaArena1"));
    }
}
