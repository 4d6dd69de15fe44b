// Does Unity's part: builds each scene's objects, plays frames and takes the player's input as typed lines.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static GameObject player;
    public static TileManager tileManager;
    static GameObject platform;
    static Text life, score;
    static SceneController controller;
    static SpriteRenderer background;

    /// <summary>
    /// Build is hooked in before LoadScene, which clears Engine.scene and then calls it, so the
    /// first use of Program starts on a built "Starting" scene.
    /// </summary>
    static Program()
    {
        SceneManager.build = Build;
        SceneManager.LoadScene("Starting");
    }

    public static void Main()
    {
        for (string line; (line = System.Console.ReadLine()) != null;) System.Console.WriteLine(Line(line));
    }

    public static string Line(string line)
    {
        var words = line.Split(' ');
        // Two words are a click at (x, y), seen only in the next frame; float.Parse throws if
        // either is not a number.
        if (words.Length == 2) Input.Click(new Vector3(float.Parse(words[0]), float.Parse(words[1]), 0));
        else if (line == "pause") controller.pauseNResume();
        else if (line != "") controller.selectScene(line);
        // 50 frames of 0.02 s make one second; at timeScale 0 the clock and physics stand still,
        // though Update still runs.
        for (int i = 0; i < 50; i++) Engine.Frame();
        var at = player.transform.position;
        // For example "Game: x 3.0 y ... speed 10 background day", plus " paused" while timeScale
        // is 0.
        return $"{SceneManager.activeScene}: x {at.x:0.0} y {at.y:0.0} life {life.text} score {score.text} speed {platform.GetComponent<MoveUp>().moveSpeed} background {background.sprite.name}"
            + (Time.timeScale == 0 ? " paused" : "");
    }

    //"Starting" is the main screen, any other scene the game
    static void Build(string scene)
    {
        platform = Box("Platform", 0, 0, 14, 1);
        platform.AddComponent<MoveUp>().moveSpeed = 10;
        player = Box("Player", 0, 1, 1, 2);
        player.tag = "Player";
        // Player and camera are children of the platform, so setting its position carries them
        // along.
        player.transform.SetParent(platform.transform);
        var character = player.AddComponent<Char>();
        // ScreenToWorldPoint adds a click to this camera's position, so "3 0" points 3 units right
        // of the player's start.
        character.controller = new GameObject("Camera").AddComponent<Camera>();
        character.controller.transform.position = player.transform.position;
        character.controller.transform.SetParent(platform.transform);
        character.lifeText = life = new GameObject("Life").AddComponent<Text>();
        life.text = "5";
        character.scoreText = score = new GameObject("Score").AddComponent<Text>();
        score.text = "0";
        controller = new GameObject("SceneController").AddComponent<SceneController>();
        controller.imagePause = new Sprite { name = "pause" };
        controller.imagePlay = new Sprite { name = "play" };
        controller.pauseButton = new GameObject("PauseButton").AddComponent<Button>();
        controller.pauseButton.image = controller.pauseButton.gameObject.AddComponent<Image>();
        controller.panel = new GameObject("Panel");
        controller.panel.SetActive(false);
        background = new GameObject("Background").AddComponent<SpriteRenderer>();
        background.gameObject.AddComponent<Background>().bgs = new[] { new Sprite { name = "day" }, new Sprite { name = "night" } };
        tileManager = new GameObject("TileManager").AddComponent<TileManager>();
        tileManager.platform = platform;
        // Only "Starting" is the main screen, which also leaves it with no throws.
        tileManager.mainScreen = scene == "Starting";
        //Prefabs are kept out of the scene for Instantiate to copy
        tileManager.tiles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var tile = tileManager.tiles[i] = new GameObject("Tile");
            if (i > 0)
            {
                // Tiles 1 to 4 each get a broken window at x -4.5, -1.5, 1.5 or 4.5, y 4, with a
                // Glass child holding its renderer.
                var window = Box("Window", i * 3 - 7.5f, 4, 1, 1);
                window.tag = "Broken";
                window.AddComponent<Windows>();
                window.transform.SetParent(tile.transform);
                new GameObject("Glass").AddComponent<MeshRenderer>().transform.SetParent(window.transform);
            }
            // Destroy also drops the windows, as Engine.Remove walks the children.
            GameObject.Destroy(tile);
        }
        var ball = Box("Ball", 0, 0, 1, 1);
        ball.tag = "Throws";
        ball.AddComponent<MoveUp>();
        GameObject.Destroy(ball);
        tileManager.throws = tileManager.mainScreen ? new GameObject[0] : new[] { ball };
    }

    /// <summary>
    /// Two boxes touch when their centres are closer than half their summed widths and half their
    /// summed heights.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height)
    {
        var box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<Collider>().size = new Vector3(width, height, 1);
        return box;
    }
}
