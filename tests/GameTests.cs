/*
 * Drives Game.Main through redirected console input, one line per frame, and checks substrings of
 * chosen output lines; static game state survives between runs, but the menu load at the end of
 * each run's first frame clears every live object.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    const string newGame = "gamePlay Score: 0 Lives: 3 paddle 0 ball 0 -3.4 bricks 3 effects 0 panel 0 0";

    // Frame i follows line i of StartGame, an idle line and these ("right*3" is 3 lines).
    static string[] Expect(string[] input, params (int, string)[] expected)
    {
        // QuitGame in an earlier run leaves this static flag true, which would stop the loop at
        // once.
        Application.quitting = false;
        // "right*3" becomes three "right" lines and "*18" eighteen empty, idle lines; lines
        // without '*' pass unchanged.
        var lines = input.SelectMany(l => l.Split('*') is [var line, var n] ? Enumerable.Repeat(line, int.Parse(n)) : [l]);
        Console.SetIn(new StringReader(string.Join("\n", ["StartGame", "", .. lines, ""])));
        var output = new StringWriter();
        Console.SetOut(output);
        Game.Main();
        // In RestartAndQuit, 26 input lines are given, but the loop stops after QuitGame, so 25
        // frames plus the menu frame are written, and the trailing newline adds a 27th, empty
        // element.
        var frames = output.ToString().Split('\n');
        foreach (var (frame, text) in expected) Assert.Contains(text, frames[frame]);
        return frames;
    }

    [Fact]
    public void Start() => Expect([], (2, newGame));

    [Fact]
    public void Paddle() => Expect(["right*10", "left*17", "right"], (30, "paddle -6.5"));

    [Fact]
    public void Launch() => Expect(["right*8", "space", "space", "*18"], (27, "ball 7.5 -2.8"));

    [Fact]
    public void Bricks()
    {
        Expect(["space", "*14"], (8, "Score: 10"), (8, "bricks 2 effects 1"), (17, "effects 0"));
        Expect(["right*4", "space", "*19"], (25, "Score: 15"), (25, "bricks 2"));
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<SpriteRenderer>().sprite);
    }

    [Fact]
    public void LivesAndGameOver()
    {
        string[] miss = ["space", "left*3", "*20", "right*3"];
        Expect(["right*8", .. miss, .. miss, .. miss, "*6"], (30, "Lives: 2 paddle 4.5 ball 4.5 -3.4"),
            (85, "panel 0.4 0.4"), (92, "Lives: 0 paddle 4.5 ball 7.5 -5.6"), (92, "panel 1 1"));
    }

    [Fact]
    public void RestartAndQuit() =>
        Assert.Equal(27, Expect(["space", "*6", "right*3", "*10", "RestartGame", "", "QuitGame", "right"], (24, newGame)).Length);
}
