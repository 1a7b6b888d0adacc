/*
 * Builds a headless scene from stub engine objects and sets the game behaviours' private fields by
 * reflection. It then runs each MonoBehaviour's Start and prints the starting texts and colors.
 * After that it reads commands from standard input, one per line. Each line becomes one frame: it
 * sets the input state, may trigger save or mute, and runs every Update. After each frame it
 * prints both positions, the highscore text and the mute state.
 */
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene();
Console.WriteLine(string.Join("\n", scene.infoText.text, scene.highscoreText.text, scene.controller.GetGameColor(), Camera.main.backgroundColor,
    scene.player.GetComponent<SpriteRenderer>().color, scene.trail.main.startColor, scene.panel.color, scene.infoText.faceColor));
// The loop ends when ReadLine returns null at the end of input.
for (string line; (line = Console.ReadLine()) != null;)
{
    scene.Frame(line);
    Console.WriteLine($"player {scene.player.transform.position} enemy {scene.enemy.transform.position} {scene.highscoreText.text} muted {scene.controller.isMuted}");
}

public class Scene
{
    public GameController controller;
    public Player player;
    public Enemy enemy;
    public ParticleSystem trail;
    public Image panel;
    public TMP_Text infoText, highscoreText;

    public Scene()
    {
        // The object list is static, so clearing it keeps a second Scene, such as the one each
        // test builds, from seeing an earlier scene's objects through tag lookups or CallAll.
        GameObject.all.Clear();
        Time.deltaTime = 0.02f;
        // The "MainCamera" tag is what Camera.main looks up. With size 5 and a height of 600
        // pixels, one pixel spans 10/600 world units.
        var camera = new GameObject("MainCamera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.orthographicSize = 5;
        camera.pixelWidth = 800;
        camera.pixelHeight = 600;
        var trailObject = new GameObject();
        trailObject.AddComponent<Trail>();
        trail = trailObject.AddComponent<ParticleSystem>();
        var playerObject = new GameObject("Player");
        playerObject.AddComponent<SpriteRenderer>();
        player = Set(playerObject.AddComponent<Player>(), "lerpSpeed", 10f, "particleTrail", trail);
        enemy = Set(new GameObject().AddComponent<Enemy>(), "movementSpeed", 2f);
        panel = new GameObject("GUI_Color").AddComponent<Image>();
        // The panel and the info text both carry the GUI_Color tag, so a lookup of that tag
        // returns both, in creation order.
        infoText = new GameObject("GUI_Color").AddComponent<TMP_Text>();
        highscoreText = new GameObject().AddComponent<TMP_Text>();
        controller = Set(new GameObject().AddComponent<GameController>(), "highscoreText", highscoreText, "infoText", infoText);
        // Start runs only after every object exists and every field is set.
        CallAll("Start");
    }

    /// <summary>
    /// Arguments alternate between field name and value. A name that matches no non-public instance
    /// field of T makes GetField return null, so SetValue then throws. An odd count runs past the
    /// end of the array.
    /// </summary>
    static T Set<T>(T behaviour, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(behaviour, fields[i + 1]);
        return behaviour;
    }

    /// <summary>
    /// Only non-public instance methods are found. Any other name leaves null, and the Invoke call
    /// throws.
    /// </summary>
    public static void Call(MonoBehaviour behaviour, string method) =>
        behaviour.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(behaviour, null);

    void CallAll(string method)
    {
        // ToList takes a snapshot, so components added during a call don't change the sequence
        // being enumerated. Calls go in object creation order, then component order.
        foreach (var behaviour in GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            Call(behaviour, method);
    }

    public void Frame(string line)
    {
        var words = line.Split(' ');
        // A line with fewer than three words gives the zero point. For example, "mouse 600 450"
        // gives (600, 450).
        var point = words.Length > 2 ? new Vector2 { x = float.Parse(words[1]), y = float.Parse(words[2]) } : default;
        // All input state is rewritten on every line, so a touch or a pressed button does not
        // carry into the next frame.
        Input.mouseButton = words[0] == "mouse";
        Input.mousePosition = point;
        Input.touches = words[0] == "touch" ? new[] { new Touch { position = point } } : new Touch[0];
        // Save and mute run before Update in the same frame.
        if (words[0] == "save") controller.SaveHighscore();
        if (words[0] == "mute") controller.ToggleMute();
        CallAll("Update");
    }
}
