// The host, as Unity's player: builds the scenes, plays a frame per input line.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Set only by BuildGamePlay and read by Main only once a GameManager exists.
    /// </summary>
    static GameObject paddle, ball, panel;

    public static void Main()
    {
        SceneManager.scenes["menu"] = () => new GameObject().AddComponent<MainMenu>();
        SceneManager.scenes["gamePlay"] = BuildGamePlay;
        SceneManager.LoadScene("menu");
        // The first pass runs with an empty line before any input is read, so the menu scene is
        // built; the loop ends at end of input or once Application.quitting is set.
        for (var line = ""; line != null && !Application.quitting; line = Console.ReadLine())
        {
            // Only the lines "right" and "left" move the axis; any other line leaves it at 0 for
            // that frame.
            Input.horizontal = line == "right" ? 1 : line == "left" ? -1 : 0;
            Input.keyDown = line == "space" ? KeyCode.Space : null;
            foreach (var script in FindObjectsOfType<MonoBehaviour>())
                script.GetType().GetMethod(line, [])?.Invoke(script, null);
            Engine.Frame();
            var manager = FindObjectOfType<GameManager>();
            // Until a GameManager exists only the scene name is written; after that come score,
            // lives, paddle x, ball x and y to two decimals, bricks left, playing effects, and
            // panel scale and alpha.
            Console.WriteLine(SceneManager.activeScene + (manager == null ? "" : $" {manager.ScoreText.text} {manager.LivesText.text}"
                + $" paddle {paddle.transform.position.x} ball {ball.transform.position.x} {ball.transform.position.y:0.##}"
                + $" bricks {FindObjectsOfType<MonoBehaviour>().Count(s => s is Brick or GreenBrickDestroy)}"
                + $" effects {FindObjectsOfType<ParticleSystem>().Count(e => e.isPlaying)}"
                + $" panel {panel.transform.localScale.x} {panel.GetComponent<CanvasGroup>().alpha}"));
        }
    }

    static void BuildGamePlay()
    {
        panel = new GameObject();
        panel.AddComponent<CanvasGroup>();
        Serialize(new GameObject().AddComponent<GameManager>(), ("lives", 3), ("gamePanel", panel),
            ("ScoreText", new GameObject().AddComponent<Text>()), ("LivesText", new GameObject().AddComponent<Text>()));
        paddle = Box(0, -4, 2);
        paddle.AddComponent<PaddleController>().speed = 10;
        // A child of the paddle set to y -3.4 keeps a local offset of 0.6, so it follows the
        // paddle as it moves.
        var start = new GameObject().transform;
        start.parent = paddle.transform;
        start.position = new Vector2(0, -3.4f);
        ball = Box(0, -3.4f, 0.4f, 0.4f, "Ball");
        ball.AddComponent<Rigidbody2D>();
        Serialize(ball.AddComponent<BallScripts>(), ("force", 500f), ("ballStartTransform", start));
        Box(0, 5, 20);
        Box(0, -6, 20, 0.5f, "BottomBoundary").GetComponent<Collider2D>().isTrigger = true;
        // One particle system instance is shared by all three bricks.
        var effect = new GameObject().AddComponent<ParticleSystem>();
        foreach (var x in new[] { -4f, 0f }) Serialize(Box(x, 3, 1.5f).AddComponent<Brick>(), ("myEffect", effect));
        var green = Box(4, 3, 1.5f);
        // The parent carries the SpriteRenderer the green brick reaches through
        // GetComponentInParent; since that parent sits at the origin, the brick stays at (4, 3).
        green.transform.parent = new GameObject().AddComponent<SpriteRenderer>().transform;
        Serialize(green.AddComponent<GreenBrickDestroy>(), ("myEffect", effect), ("damagedSprite", new Sprite()));
    }

    static GameObject Box(float x, float y, float width, float height = 0.5f, string tag = null)
    {
        var box = new GameObject { tag = tag };
        box.transform.position = new Vector2(x, y);
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// Sets fields by name, private ones included, before the first frame runs Awake and Start; an
    /// unknown name gives a null field and throws.
    /// </summary>
    static void Serialize(object script, params (string, object)[] fields)
    {
        foreach (var (field, value) in fields)
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }
}
