// Plays the engine's part for the game's scripts. It builds the three levels from the
// real scripts with placeholder art, loads level 0, then reads one command a line, runs frames and
// prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// One frame of game time. Commands and tests advance the game in steps of this size, so one
    /// second of waiting is 60 steps.
    /// </summary>
    public const float Frame = 1 / 60f;

    static void Main()
    {
        // Levels must be registered before LoadLevel, which only records an index. The Step call
        // that follows builds level 0 and runs its first Start and Update before the first screen
        // is printed.
        Levels();
        Application.LoadLevel(0);
        Engine.Step(Frame);
        Console.Write(Show());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Any failure in Run prints "unknown command", whether from an unknown word, a missing
            // argument (index out of range) or a key name that does not parse. The screen is
            // printed either way.
            try { Run(line); }
            catch (Exception) { Console.WriteLine("unknown command: " + line); }
            Console.Write(Show());
        }
    }

    public static void Levels()
    {
        Screen.width = 800;
        Screen.height = 600;
        // The list's order fixes the level indices: 0 is Tittle, 1 is Menu and 2 is easy.
        // LoadLevel by name matches these names ignoring case.
        Engine.levels = new List<(string, Action)> { ("Tittle", Tittle), ("Menu", Menu), ("easy", Easy) };
    }

    // wait S | drag X1 Y1 X2 Y2 | touch X Y [X Y] | click X Y | key escape | button retry|menu
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // n holds only the arguments, so n[0] is the first number. A word that is not a number
        // becomes 0 instead of failing, so "click a 5" clicks at 0,5.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0).ToArray();
        switch (words[0])
        {
            case "wait":
                // Seconds are rounded to frames, and one frame fewer is run here because the step
                // at the end of Run supplies the last frame. For example, "wait 0.5" gives 30
                // frames: 29 here plus 1 at the end. "wait 0" runs only the final step.
                for (int i = (int)Math.Round(n[0] / Frame); i > 1; i--)
                    Engine.Step(Frame);
                break;
            case "drag":
                // The button stays held for all ten frames. The pointer moves by i/9 of the way,
                // so frame 0 is at the start and frame 9 is exactly at the end; for "drag 350 220
                // 450 220", x advances about 11.1 pixels per frame.
                Input.held.Add(KeyCode.Mouse0);
                for (int i = 0; i < 10; i++)
                {
                    Input.mousePosition = new Vector3(n[0] + (n[2] - n[0]) * i / 9, n[1] + (n[3] - n[1]) * i / 9, 0);
                    Engine.Step(Frame);
                }
                break;
            case "touch":
                // Numbers are read in x,y pairs, and a trailing odd number is dropped by the
                // integer division.
                Input.touches = new Touch[n.Length / 2];
                for (int i = 0; i < Input.touches.Length; i++)
                    Input.touches[i].position = new Vector3(n[2 * i], n[2 * i + 1], 0);
                Engine.Step(Frame);
                break;
            case "click":
                Input.mousePosition = new Vector3(n[0], n[1], 0);
                // The pointer moves on this frame and is pressed on the next one. On the pressed
                // frame the mouse axes therefore read zero movement.
                Engine.Step(Frame);
                Input.held.Add(KeyCode.Mouse0);
                Engine.Step(Frame);
                break;
            case "key":
                // The key name is parsed ignoring case, so "escape" matches KeyCode.Escape.
                Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                Engine.Step(Frame);
                break;
            case "button":
                GameController game = Find<GameController>();
                // The retry and menu buttons are honoured only while the retry menu object exists
                // and is active. Otherwise a message is printed and nothing is thrown.
                if (game.retryMenuObject == null || !game.retryMenuObject.activeSelf)
                    Console.WriteLine("no retry menu shown");
                else if (words[1] == "retry")
                    game.loadlevelAgain();
                else if (words[1] == "menu")
                    game.loadMainMenu();
                else
                    throw new ArgumentException(words[1]);
                break;
            default:
                throw new ArgumentException(words[0]);
        }
        // After every command all keys and touches are released and one more frame runs, so input
        // lasts only through the command's own frames.
        Input.held.Clear();
        Input.touches = new Touch[0];
        Engine.Step(Frame);
    }

    public static T Find<T>() where T : Component
    {
        // The result is the first matching component in scene order, including components on
        // inactive objects. It is null when there is none, and objects taken out of the scene by
        // Engine.Prefab are never found.
        return Engine.scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // The level's name, then each visible object with its screen position and the texts it shows.
    public static string Show()
    {
        string screen = "level " + Application.loadedLevelName + "\n";
        Camera cam = Find<Camera>();
        foreach (GameObject o in Engine.scene.Where(o => o.activeSelf))
        {
            string line = "";
            Vector3 at = cam.WorldToScreenPoint(o.transform.position);
            // A position is printed only for an enabled renderer whose projected point lies inside
            // the screen, bounds included. An off-screen object is still listed when it shows
            // text.
            if (o.renderer != null && o.renderer.enabled && at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height)
                line += string.Format(" at {0:0},{1:0}", at.x, at.y)
                    + (o.GetComponent<splashTextureChange>() != null ? " alpha " + o.renderer.material.GetColor("_TintColor").a.ToString("0.00") : "");
            if (o.GetComponent<GUITexture>() is GUITexture texture)
                line += " inset " + texture.pixelInset.width + "x" + texture.pixelInset.height;
            foreach (Component c in o.components)
            {
                // Text is read from a Text, TextMesh or GUIText component, and empty or null text
                // is skipped.
                string text = c is Text t ? t.text : c is TextMesh m ? m.text : c is GUIText g ? g.text : null;
                if (!string.IsNullOrEmpty(text))
                    line += " \"" + text + "\"";
                if (c is TextMesh)
                    line += o.renderer.material.color.r > 0 ? " red" : " green";
            }
            // Objects with nothing to show are left out.
            if (line != "")
                screen += "  " + o.name + line + "\n";
        }
        return screen;
    }

    static void Tittle()
    {
        Controller();
        new GameObject("Splash", typeof(GUITexture), typeof(setGuiTextureToFullScreen));
        new GameObject("Slice to Begin", typeof(GUIText), typeof(renderOnOff));
        // With the camera's 6 pixels per unit, this block centred at world y -10 covers pixels
        // 280..520 across and 204..276 up. A slice there loads the level named "Menu".
        Block("StartButton", new Vector3(0, -10, 0), new Vector3(40, 12, 10)).AddComponent<loadLevel>().levelName = "Menu";
    }

    static void Menu()
    {
        Controller();
        Block("Level easy", new Vector3(), new Vector3(20, 20, 20)).AddComponent<loadLevel>().levelName = "easy";
        // A Renderer is added first so that Show can print the item's position.
        rotateGameObject item = new GameObject("Item", typeof(Renderer)).AddComponent<rotateGameObject>();
        item.transform.position = new Vector3(-40, 20, 0);
        item.axis = new Vector3(0, 1, 0);
        item.speed = 90;
        new GameObject("Back").AddComponent<goBackTOmainMenu>().skin = new GUISkin();
    }

    static void Easy()
    {
        GameController game = Controller();
        game.ingameScoreUi = new GameObject("Score");
        game.scoreCountText = game.ingameScoreUi.AddComponent<Text>();
        game.scoreCountText.text = "Score : 0";
        game.finalScoreUi = new GameObject("Score card");
        game.finalScoreUi.SetActive(false);
        scoreCard card = game.finalScoreUi.AddComponent<scoreCard>();
        card.currentSCoreText = game.finalScoreUi.AddComponent<Text>();
        card.highScoreText = game.finalScoreUi.AddComponent<Text>();
        card.newCard = Hidden("New best");
        gameObjectSizeIncrease grow = game.finalScoreUi.AddComponent<gameObjectSizeIncrease>();
        grow.scale = 0.05f;
        grow.speed = 3;
        game.retryMenuObject = Hidden("Retry | Main menu");
        // Engine.Prefab takes each template out of the scene so its scripts never run and it is
        // never shown. Only its Instantiate copies appear.
        game.displayText = Engine.Prefab(new GameObject("Points", typeof(TextMesh), typeof(Renderer), typeof(moveUpwards)));
        game.BombEffectParticle = Engine.Prefab(new GameObject("Explosion", typeof(Renderer)));
        game.BombEffectParticle.transform.localScale = new Vector3(30, 30, 30);
        game.BombEffectParticle.AddComponent<particlesReducer>().speed = 15;
        // This order gives the block indices that the tests use: 0 Dirt, 1 Stone, 2 Brick, 3 Gold,
        // 4 Diamond, 5 Lava, 6 TNT.
        GameObject[] blocks = new[] { "Dirt", "Stone", "Brick", "Gold", "Diamond", "Lava", "TNT" }.Select(Thrown).ToArray();
        // The loop runs twice, giving generators at x -40 and 40. They begin at 1 and 2 seconds
        // and both repeat every 2 seconds, all of them throwing the same block prefabs.
        for (int x = -40; x <= 40; x += 80)
        {
            fruitGenerator generator = new GameObject("Generator").AddComponent<fruitGenerator>();
            generator.transform.position = new Vector3(x, -55, 0);
            generator.fruit = blocks;
            generator.startTime = x < 0 ? 1 : 2;
            generator.interval = 2;
        }
    }

    // Camera, background for the pointer's ray, pointers and the GameController with its splashes.
    static GameController Controller()
    {
        // The camera sits at z -100 and looks along +z. orthographicSize 50 makes the 600-pixel
        // height span 100 units, or 6 pixels per unit, with the centre at pixel 400,300.
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -100);
        cam.orthographicSize = 50;
        // This large collider behind everything at z 50 gives each pointer ray a hit point even
        // where no block is. Blocks at z 0 are nearer to the camera, so they are still hit first.
        GameObject background = new GameObject("Background", typeof(Collider));
        background.transform.position = new Vector3(0, 0, 50);
        background.transform.localScale = new Vector3(1000, 1000, 1);
        // The advertisment component sits on the GameController's own object so that a SendMessage
        // from that object reaches it.
        GameController game = new GameObject("GameController", typeof(advertisment)).AddComponent<GameController>();
        game.cam = cam;
        game.pointers = new[] { Pointer(), Pointer() };
        game.trail = game.pointers[0].gameObject.GetComponent<TrailRenderer>();
        GameObject splash = Engine.Prefab(new GameObject("Splash", typeof(Renderer)));
        splash.AddComponent<splashTextureChange>().textures = new[] { new Texture(), new Texture() };
        game.splashEffect = new[] { splash };
        return game;
    }

    static Transform Pointer() { return new GameObject("Pointer", typeof(TrailRenderer)).transform; }

    static GameObject Hidden(string text)
    {
        GameObject shown = new GameObject(text);
        shown.AddComponent<Text>().text = text;
        shown.SetActive(false);
        return shown;
    }

    // A sliceable block whose parts fly apart when it is cut.
    static GameObject Block(string name, Vector3 position, Vector3 size)
    {
        GameObject block = new GameObject(name, typeof(Renderer), typeof(Collider));
        block.tag = "cutble";
        block.transform.position = position;
        block.transform.localScale = size;
        // Each block gets two part prefabs, flung to the left (-1) and to the right (1).
        block.AddComponent<divideAndExplosive>().childrens = new[] { Part(name, -1), Part(name, 1) };
        return block;
    }

    static GameObject Part(string name, float side)
    {
        GameObject part = Engine.Prefab(new GameObject(name + " part", typeof(Renderer), typeof(Rigidbody)));
        part.transform.localScale = new Vector3(5, 10, 10);
        rigidBodySphere fling = part.AddComponent<rigidBodySphere>();
        fling.direction = new Vector3(side, 1, 0);
        fling.force = 500;
        return part;
    }

    static GameObject Thrown(string name)
    {
        // Parts are made prefabs before this, and the whole block is then taken out of the scene
        // so that only thrown copies play.
        GameObject block = Block(name, new Vector3(), new Vector3(10, 10, 10));
        block.AddComponent<Rigidbody>();
        block.AddComponent<rigidBodySphere>();
        block.AddComponent<individualRotate>().speed = 2;
        return Engine.Prefab(block);
    }
}
