/*
 * Each test deletes the prefs file, builds a fresh Scene, drives at most a few frames and checks
 * texts, colors, positions or the mute flag.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    Scene scene;

    public GameTests()
    {
        // Deleting the file removes any stored highscore, so the Start test can expect an empty
        // highscore text.
        File.Delete(PlayerPrefs.path);
        scene = new Scene();
    }

    [Fact]
    public void Start()
    {
        Assert.Contains(Application.version, scene.infoText.text);
        Assert.Equal("", scene.highscoreText.text);
        var dark = scene.controller.GetGameColor() * 0.3f;
        Assert.All(new[] { scene.panel.color, scene.infoText.faceColor, scene.player.GetComponent<SpriteRenderer>().color, scene.trail.main.startColor }, c => Assert.Equal(dark, c));
        Color.RGBToHSV(scene.controller.GetGameColor(), out float h, out float s, out float v);
        Assert.Equal(Color.HSVToRGB(h, s / 2, v), Camera.main.backgroundColor);
    }

    [Fact]
    public void Save()
    {
        PlayerPrefs.SetInt("highscore", 1000);
        scene.Frame("save");
        Assert.Equal("Highscore:1000", scene.highscoreText.text);
    }

    [Fact]
    public void Mute()
    {
        scene.Frame("mute");
        Assert.True(scene.controller.isMuted);
        scene.Frame("mute");
        Assert.False(scene.controller.isMuted);
    }

    [Fact]
    public void Mouse()
    {
        scene.Frame("mouse 600 450");
        // These values are one fifth of the touch result (3.33, 2.50) below.
        Assert.Equal("(0.67, 0.50, 0.00)", scene.player.transform.position.ToString());
    }

    [Fact]
    public void Touch()
    {
        scene.Frame("touch 600 450");
        // With 1/60 world unit per pixel on the 800x600 screen, x is (600 - 400) / 60 = 3.33 and y
        // is (450 - 300) / 60 = 2.50.
        Assert.Equal("(3.33, 2.50, 0.00)", scene.player.transform.position.ToString());
    }

    [Fact]
    public void Enemy()
    {
        scene.Frame("");
        // 0.04 equals movementSpeed 2 times deltaTime 0.02.
        Assert.Equal("(0.00, 0.04, 0.00)", scene.enemy.transform.position.ToString());
    }

    [Fact]
    public void StartWithoutTexts()
    {
        // The test passes if Start does not throw when the text fields are left unset.
        Scene.Call(new GameObject().AddComponent<GameController>(), "Start");
    }
}
