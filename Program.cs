// Does the engine's part for the scripts in src/: builds in code the game scene that the editor would
// hold, wired as the scripts expect, starts it, and takes the player's buttons from standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by BuildScene and read by Frame, so Frame must not run before BuildScene.
    /// </summary>
    static GameObject camera, marker;

    public static PlayerMove BuildScene()
    {
        // Clears the objects and pending invokes of any earlier build, so tests can call
        // BuildScene again and start from time 0.
        Loop.NewScene();
        camera = Make("camera", 0);
        // Without gravity the camera's Rigidbody moves only by its own velocity.
        camera.AddComponent<Rigidbody>().useGravity = false;
        camera.AddComponent<KameraKontrol>().hız = 1;
        // This is the first object tagged taban, and Loop.objects keeps creation order, so
        // FindGameObjectWithTag("taban") returns this ground rather than a platform.
        Taban();
        GameObject player = Make("Untagged", 0);
        player.AddComponent<Rigidbody>();
        PlayerMove game = player.AddComponent<PlayerMove>();
        game.player = player;
        game.speed = 3;
        game.guc = 500;
        game.engel1 = Taban();
        game.engel2 = Taban();
        game.engel3 = Taban();
        game.engel4 = Taban();
        // The marker starts 3 below the camera at y 0, and Frame keeps it there.
        game.playerUnMesh = marker = Make("Untagged", -3);
        game.gameOver = Make("Untagged", 0).AddComponent<Text>();
        game.puanSon = Make("Untagged", 0).AddComponent<Text>();
        // Start reaches every behaviour only after all of the references above are assigned.
        Loop.Start();
        return game;
    }

    /// <summary>
    /// One frame of the engine, then the lower edge marker follows 3 units below the camera.
    /// </summary>
    public static void Frame()
    {
        Loop.Frame();
        marker.transform.position = camera.transform.position + new Vector3(0, -3);
    }

    static GameObject Make(string tag, float y)
    {
        GameObject o = new GameObject();
        o.tag = tag;
        o.transform.position = new Vector3(0, y);
        return o;
    }

    static GameObject Taban()
    {
        GameObject o = Make("taban", 0);
        o.AddComponent<BoxCollider>();
        return o;
    }

    /// <summary>
    /// Shows x and y to two decimals and leaves out z.
    /// </summary>
    static string At(GameObject o) => $"({o.transform.position.x:0.00}, {o.transform.position.y:0.00})";

    public static void Main()
    {
        PlayerMove game = BuildScene();
        string line;
        // Ends at the end of input or once LoadScene has recorded a scene.
        while (Loop.loadedScene == null && (line = Console.ReadLine()) != null)
        {
            Action button = line switch
            {
                "solPress" => game.solPress,
                "solBreak" => game.solBreak,
                "sagPress" => game.sagPress,
                "sagBreak" => game.sagBreak,
                _ => null
            };
            if (button != null)
            {
                button();
            }
            else if (int.TryParse(line, out int frames))
            {
                // A number runs that many frames and stops early on a scene load; any other line
                // runs no frame but still prints a state line.
                for (int i = 0; i < frames && Loop.loadedScene == null; i++)
                {
                    Frame();
                }
            }
            Console.WriteLine($"t={Loop.time:0.00} player={At(game.player)} camera={camera.transform.position.y:0.00}"
                + $" platforms={At(game.engel1)} {At(game.engel2)} {At(game.engel3)} {At(game.engel4)}"
                + $" {game.gameOver.text} {game.puanSon.text} {Loop.loadedScene}");
        }
    }
}
