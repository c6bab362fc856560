// Does Unity's part for the stand-in engine: lays out each scene that the scripts load, with the
// objects, names, tags, children, components and inspector fields that they read or find. Sprites
// and materials are blank placeholders with names.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityStandIn;

public static class Scenes
{
    /// <summary>
    /// A clean engine with every scene registered, the UnityManager made once, and Inicio loaded.
    /// </summary>
    public static void Start()
    {
        // Reset comes before any scene is registered, so nothing from an earlier Start is left.
        Engine.Reset();
        Engine.AddScene("Inicio", () => Obj("Controller").AddComponent<InicioController>());
        Engine.AddScene("MenuPrincipal", () => Obj("Controller").AddComponent<MenuPrincipalController>());
        Engine.AddScene("Controls", Controls);
        Engine.AddScene("Settings", Settings);
        Engine.AddScene("SelectTruck", SelectTruck);
        Engine.AddScene("SelectLevel", SelectLevel);
        // The four stages share one map; GameController picks the stage from the scene name.
        foreach (string stage in new[] { "Game_1_Collect", "Game_2_Demolition", "Game_3_Excavator", "Game_4_Transport" })
        {
            Engine.AddScene(stage, Map);
        }
        // It is made here rather than in a scene builder, so no scene load makes a second one.
        Obj("UnityManager").AddComponent<UnityManager>();
        SceneManager.LoadScene("Inicio");
        // Program.Frames runs one more frame after the load, so Inicio has started before the
        // first command.
        Program.Frames(1);
    }

    static void Controls()
    {
        var controls = Obj("Controller").AddComponent<ControllsController>();
        controls.info = Obj("Info").AddComponent<Image>();
        controls.sp_info1 = new Sprite("info1");
        controls.sp_info2 = new Sprite("info2");
    }

    static void Settings()
    {
        var settings = Obj("Controller").AddComponent<SettingsController>();
        settings.imgSound = Obj("Sound").AddComponent<Image>();
        settings.imgVibration = Obj("Vibration").AddComponent<Image>();
        settings.spSoundOn = new Sprite("soundOn");
        settings.spSoundOff = new Sprite("soundOff");
        settings.spVibrationOn = new Sprite("vibrationOn");
        settings.spVibrationOff = new Sprite("vibrationOff");
    }

    static void SelectTruck()
    {
        var select = Obj("Controller").AddComponent<SelecctionTruckController>();
        select.txtMoney = Obj("Money").AddComponent<Text>();
        select.imgTruck = Obj("Truck").AddComponent<Image>();
        select.TruckLock = Obj("TruckLock");
        select.BtnOk = Obj("BtnOk");
        // The three popups start hidden, as the menu tests expect.
        select.UnlockTruck = Obj("UnlockTruck", active: false);
        select.NoMoney = Obj("NoMoney", active: false);
        select.VideoReward = Obj("VideoReward", active: false);
        select.spTruck1 = new Sprite("truck1");
        select.spTruck2 = new Sprite("truck2");
        select.spTruck3 = new Sprite("truck3");
        select.spTruck4 = new Sprite("truck4");
        select.spTruck5 = new Sprite("truck5");
        Obj("AdMobVideoReward").AddComponent<AdMobVideoRewardScript>();
    }

    static void SelectLevel()
    {
        var select = Obj("Controller").AddComponent<LevelSelectionController>();
        select.Loading = Obj("Loading");
        // Buttons for levels 2 to 6, each with its lock overlay as first child.
        select.listaNiveles = Enumerable.Range(2, 5).Select(level =>
        {
            GameObject button = Obj("Nivel" + level);
            // It is made right after its button, so it is that button's child 0.
            Obj("Lock" + level, button);
            return button;
        }).ToArray();
    }

    static void Map()
    {
        var game = Obj("Controller").AddComponent<GameController>();
        game.txtTiempo = Obj("Tiempo").AddComponent<Text>();
        game.txtMoney = Obj("Money").AddComponent<Text>();
        game.imgStop = Obj("Stop", active: false);
        game.CierreVertedero = Obj("CierreVertedero");
        game.CierreObra1 = Obj("CierreObra1");
        game.CierreObra2 = Obj("CierreObra2");
        game.CierreObra3 = Obj("CierreObra3");
        game.Pause = Obj("Pause");
        game.Success = Obj("Success");
        game.GameOver = Obj("GameOver");
        game.Loading = Obj("Loading");
        game.ControlesA = Obj("ControlesA");
        game.ControlesB = Obj("ControlesB");
        game.ControlesC = Obj("ControlesC");
        game.Acelerador = Obj("Acelerador");
        game.Freno = Obj("Freno");
        game.btnCamera = Obj("BtnCamera");
        game.musicaJuego = Obj("Musica").AddComponent<AudioSource>();
        // Five of each, one per truck sprite.
        game.truckBodyMaterialList = Enumerable.Range(1, 5).Select(n => new Material("body" + n)).ToArray();
        game.truckCapoMaterialList = Enumerable.Range(1, 5).Select(n => new Material("capo" + n)).ToArray();
        // A site shows child 0 before the works and child 1 during them; child 3 of that holds
        // the heaps, one shown by stage.
        game.ZonasObras = Enumerable.Range(1, 3).Select(n =>
        {
            GameObject site = Obj("Obra" + n);
            // The order of these Obj calls sets the child indices the comment above relies on:
            // Cerrada 0 and Activa 1, then inside Activa, Vallas 0, Casetas 1, Maquinas 2 and
            // Montones 3. Reordering them breaks that.
            Obj("Obra" + n + "Cerrada", site);
            GameObject works = Obj("Obra" + n + "Activa", site, active: false);
            Obj("Obra" + n + "Vallas", works);
            Obj("Obra" + n + "Casetas", works);
            Obj("Obra" + n + "Maquinas", works);
            GameObject heaps = Obj("Obra" + n + "Montones", works);
            // Heaps 0 to 4.
            for (int i = 0; i < 5; i++)
            {
                Obj("Obra" + n + "Monton" + i, heaps);
            }
            return site;
        }).ToArray();
        game.CamionesEscombros = Enumerable.Range(1, 3).Select(n =>
        {
            GameObject debrisTruck = Obj("CamionEscombros" + n);
            // Each bed is its truck's child 0, with liftequipment keyed to L.
            var bed = Obj("Volquete" + n, debrisTruck).AddComponent<liftequipment>();
            bed.key = KeyCode.L;
            bed.angelFB = 45;
            return debrisTruck;
        }).ToArray();

        // The player's truck: cameras, painted body, load, the bed that the bucket tips into.
        GameObject truck = Obj("TransportTruck", tag: "Player");
        truck.AddComponent<Collider>();
        truck.AddComponent<CarController>();
        truck.AddComponent<TransportTruckEvents>();
        var sand = truck.AddComponent<VehicleTrigger>();
        GameObject cameras = Obj("Camaras", truck);
        for (int n = 1; n <= 3; n++)
        {
            // Only Camara1 starts active, so just one AudioListener is live at a time.
            Obj("Camara" + n, cameras, active: n == 1).AddComponent<AudioListener>();
        }
        Paint(Obj("Carroceria", truck));
        // The debris load starts hidden under Carga.
        Obj("CargaEscombros", Obj("Carga", truck), active: false);
        Obj("Escombros", truck).AddComponent<Collider>();
        sand.arenaEmitter = Enumerable.Range(1, 5).Select(n => Obj("EmisorArena" + n, truck, active: false)).ToArray();
        sand.paladaArena = Enumerable.Range(1, 5).Select(n => Obj("PaladaArena" + n, truck, active: false)).ToArray();
        var axle = truck.AddComponent<KinematicsTaillift>();
        axle.wheelFL = At("RuedaFL", truck, -1, 0, 2);
        axle.suspensionFL = At("SuspensionFL", truck, -1, 0.5f, 2);
        axle.susLook_FL = At("PivoteFL", truck, -1, 0.5f, 2);
        axle.wheelLook_FL = At("MiraFL", truck, -1, 0.5f, 1);
        axle.wheelFR = At("RuedaFR", truck, 1, 0, 2);
        axle.suspensionFR = At("SuspensionFR", truck, 1, 0.5f, 2);
        axle.susLook_FR = At("PivoteFR", truck, 1, 0.5f, 2);
        axle.wheelLook_FR = At("MiraFR", truck, 1, 0.5f, 1);
        axle.Stan_1A = At("BarraA1", truck, -1, 0.5f, 2.5f);
        axle.Stan_2A = At("BarraA2", truck, 1, 0.5f, 2.5f);

        // The demolition crane: child 1 is the boom that turns about Pivote, with the ball.
        GameObject crane = Obj("DemolitionTruck", tag: "BolaDemolicion");
        crane.transform.localPosition = new Vector3(20, 0, 0);
        // Made before Pluma, so the boom is child 1.
        Obj("GruaBase", crane);
        GameObject boom = Obj("Pluma", crane);
        boom.transform.localPosition = new Vector3(0, 2, 3);
        Paint(boom);
        Obj("Bola", boom, tag: "Ball").AddComponent<Collider>();
        game.Pivote = Obj("Pivote");
        game.Pivote.transform.localPosition = new Vector3(20, 0, 0);
        GameObject building = Obj("Edificio");
        building.AddComponent<Collider>();
        building.AddComponent<BuildingDesctruction>();
        // Phases 0 to 4; only phase 0 starts shown.
        for (int phase = 0; phase <= 4; phase++)
        {
            Obj("EdificioFase" + phase, building, active: phase == 0);
        }

        // The excavator: the turret turns, the arm walks UpMove's steps over the heap.
        GameObject digger = Obj("ExcavatorTruck", tag: "Excavadora");
        Paint(Obj("ExcavadoraCarroceria", digger));
        GameObject turret = Obj("Torreta", digger, tag: "PalaExcavadora");
        GameObject arm = Obj("Brazo", turret);
        GameObject slide = Obj("Corredera", arm);
        GameObject bucket = Obj("Pala", slide);
        bucket.AddComponent<Collider>();
        bucket.AddComponent<PalaController>();
        GameObject scoop = Obj("Palada", bucket, active: false);
        scoop.AddComponent<Collider>();
        scoop.AddComponent<PaladaController>();
        GameObject heap = Obj("Monticulo");
        var heapTrigger = heap.AddComponent<MonticuloTrigger>();
        // The trigger is handed the heap's own collider.
        heapTrigger.montiCollider = heap.AddComponent<Collider>();
        var turn = turret.AddComponent<Rotations>();
        turn.target = turret.transform;
        turn.speed = 30;
        turn.minValue = -60;
        turn.maxValue = 60;
        var steps = turret.AddComponent<UpMove>();
        steps.target1 = arm.transform;
        steps.target2 = slide.transform;
        steps.target3 = bucket.transform;
        steps.speed1 = 30;
        steps.minValueMovimiento1 = -30;
        steps.maxValueMovimiento1 = 0;
        steps.speed2 = 1;
        steps.forwardPos = new Vector3(0, 0, 0);
        // The slide moves between z 0 and z -1, one unit back.
        steps.rearPos = new Vector3(0, 0, -1);
        steps.speed3 = 45;
        steps.minValueMovimiento3 = 0;
        steps.maxValueMovimiento3 = 45;
        steps.minValueMovimiento4 = -30;
        steps.maxValueMovimiento4 = 0;
        steps.minValueMovimiento5 = 0;
        steps.maxValueMovimiento5 = 45;
        steps.Monticulo = heap;
        steps.Palada = scoop;

        // The excavator's front loader; its arm limits are given reversed, as FrontLoader allows.
        var loader = digger.AddComponent<FrontLoader>();
        GameObject loaderArm = Obj("BrazoCargador", digger);
        loader.arm = loaderArm.transform;
        loader.plate = Obj("PlataformaCargador", loaderArm).transform;
        loader.armSpeed = 20;
        loader.plateSpeed = 20;
        loader.minArmAngle = 30;
        loader.maxArmAngle = -10;
        loader.minPlateAngle = -20;
        loader.maxPlateAngle = 20;
        loader.KeyAB1 = KeyCode.Q;
        loader.KeyFOR1 = KeyCode.W;
        loader.KeyBAK1 = KeyCode.S;
        loader.KeyAB2 = KeyCode.E;
        loader.KeyFOR2 = KeyCode.R;
        loader.KeyBAK2 = KeyCode.F;
        loader.kinm_1A = At("PistonCargador1", digger, 0, 1, 1);
        loader.kinm_2A = At("PistonCargador2", loaderArm, 0, 0, 2);

        GameObject mini = Obj("MiniExcavadora");
        mini.transform.localPosition = new Vector3(-20, 0, 0);
        var miniRig = mini.AddComponent<miniexcavator>();
        miniRig.arron1 = Obj("BrazoMini", mini).transform;
        miniRig.Stan_1A = At("PistonMini1", mini, 0, 1, 0);
        miniRig.Stan_2A = At("PistonMini2", miniRig.arron1.gameObject, 0, 0, 1);
        miniRig.speed = 1;
        miniRig.KeyAB = KeyCode.M;
        miniRig.KeyFOR = KeyCode.I;
        miniRig.KeyBAK = KeyCode.K;
        miniRig.forwardPos = new Vector3(0, 0, 1);
        miniRig.rearPos = new Vector3(0, 0, -1);

        // Each zone is tagged with its own name, as "Parada" with "Parada".
        foreach (string zone in new[] { "Parada", "Finish", "Aparcamiento", "DescargaFinal" })
        {
            Obj(zone, tag: zone).AddComponent<Collider>();
        }
    }

    /// <summary>
    /// The parts that GameController paints with the chosen truck's materials.
    /// </summary>
    static void Paint(GameObject body)
    {
        foreach (string tag in new[] { "PintarBody", "PintarCapo" })
        {
            // tag.Substring(6) drops "Pintar", so for Pluma this makes PlumaBody tagged PintarBody
            // and PlumaCapo tagged PintarCapo.
            var part = Obj(body.name + tag.Substring(6), body, tag: tag).AddComponent<Renderer>();
            // Each painted part gets two material slots.
            part.materials = new[] { new Material("unpainted"), new Material("glass") };
        }
    }

    static Transform At(string name, GameObject parent, float x, float y, float z)
    {
        GameObject made = Obj(name, parent);
        made.transform.localPosition = new Vector3(x, y, z);
        return made.transform;
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        // "Untagged" is Unity's own default tag name.
        var made = new GameObject(name) { tag = tag };
        // A null parent makes a root. An inactive parent keeps its children out of
        // activeInHierarchy even where their own activeSelf is true.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }
}
