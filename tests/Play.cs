using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a clean engine with the example's scenes and Inicio loaded, the game's static
/// state at its launch values, and what the game prints captured.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        GlobalVars.TIENE_SONIDO = true;
        GlobalVars.TIENE_VIBRACION = true;
        GlobalVars.GAME_LEVEL = 1;
        GlobalVars.GAME_FASE = 1;
        GlobalVars.PLAYER_TRUCK = 0;
        GlobalVars.FINISH = GlobalVars.GAME_OVER = GlobalVars.NEED_STOP = false;
        AndroidNativeFunctions.connected = true;
        Console.SetOut(printed);
        Scenes.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Loads a stage scene at a level, as the level menu and the stages themselves do.
    /// </summary>
    protected static void Stage(string scene, int level = 1)
    {
        GlobalVars.GAME_LEVEL = level;
        SceneManager.LoadScene(scene);
        Program.Frames(1);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Obj(string name) => Program.Named(name);

    protected static bool On(string name) => Obj(name).activeSelf;

    protected static string Sprite(string name) => Obj(name).GetComponent<Image>().sprite.name;

    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;

    protected static int Money => PlayerPrefs.GetInt("Money", 0);
}
