// The player: plays the part of the Unity player and of the scene file the engine would load.
// It builds the scene's objects, runs frames and feeds the input typed on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using PRIRORA.UI;

public static class Player
{
    /// <summary>
    /// Sets the engine up as the game's scene does: the object holding TapHandler and Main, the
    /// UI camera and the main camera, on Android with the save folder given.
    /// </summary>
    public static void Boot(string dataDir)
    {
        EngineHost.Reset();
        EngineHost.Platform = RuntimePlatform.Android;
        EngineHost.DataPath = Path.GetFullPath(dataDir);
        Directory.CreateDirectory(EngineHost.DataPath);

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().orthographic = true;
        mainCamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);

        GameObject uiCamera = new GameObject("UICamera");
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        uiCamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);

        GameObject main = new GameObject("Main");
        main.AddComponent<TapHandler>();
        main.AddComponent<Main>();
    }

    static Scene s_shownScene;

    /// <summary>
    /// Runs one frame and tells when the scene on screen changes.
    /// </summary>
    public static void Step()
    {
        EngineHost.Step();
        Scene scene = (SceneManager.Instance != null) ? SceneManager.Instance.CurrentScene : null;
        if (scene != s_shownScene && scene != null && scene.Root != null && scene.HasInitialized())
        {
            s_shownScene = scene;
            EngineHost.Output.WriteLine("[Scene] " + scene);
        }
    }

    public static void Run(float seconds)
    {
        for (float t = 0.0f; t < seconds - 0.0001f && !EngineHost.QuitRequested; t += Time.deltaTime)
        {
            Step();
        }
    }

    public static void Tap(float x, float y)
    {
        Vector2 pos = new Vector2(x, y);
        EngineHost.Touch(pos, TouchPhase.Began);
        Step();
        EngineHost.Touch(pos, TouchPhase.Ended);
        Step();
    }

    public static void Drag(float x1, float y1, float x2, float y2)
    {
        const int STEPS = 10;
        EngineHost.Touch(new Vector2(x1, y1), TouchPhase.Began);
        Step();
        for (int i = 1; i <= STEPS; i++)
        {
            float t = (float)i / STEPS;
            EngineHost.Touch(new Vector2(Mathf.Lerp(x1, x2, t), Mathf.Lerp(y1, y2, t)), TouchPhase.Moved);
            Step();
        }
        EngineHost.Touch(new Vector2(x2, y2), TouchPhase.Ended);
        Step();
    }

    public static void Back()
    {
        EngineHost.PressKey(KeyCode.Escape);
        Step();
    }

    /// <summary>
    /// What a player would see: each active object with its path, screen point, and its text or
    /// sprite.
    /// </summary>
    public static string DescribeScreen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in EngineHost.RootObjects)
        {
            _Describe(root.transform, root.name, sb);
        }
        return sb.ToString();
    }

    static void _Describe(Transform t, string path, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        Camera camera = (UICamera.Instance != null) ? UICamera.Instance.camera : Camera.main;
        Vector3 p = (camera != null) ? camera.WorldToScreenPoint(t.position) : t.position;
        sb.Append(path).Append(string.Format(CultureInfo.InvariantCulture, " ({0:0},{1:0})", p.x, p.y));
        // GetComponentsInChildren, unlike GetComponent, never grows a placeholder's components.
        TextMesh text = Array.Find(t.gameObject.GetComponentsInChildren<TextMesh>(), c => c.gameObject == t.gameObject);
        SpriteRenderer sprite = Array.Find(t.gameObject.GetComponentsInChildren<SpriteRenderer>(), c => c.gameObject == t.gameObject);
        if (text != null)
        {
            sb.Append(" text \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        }
        else if (sprite != null && sprite.sprite != null)
        {
            sb.Append(" sprite ").Append(sprite.sprite.name);
        }
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            _Describe(child, path + "/" + child.name, sb);
        }
    }

    /// <summary>
    /// Runs one command line; false once the game has quit.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return true;
        }
        Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "wait": Run(f(1)); break;
            case "tap": Tap(f(1), f(2)); break;
            case "drag": Drag(f(1), f(2), f(3), f(4)); break;
            case "back": Back(); break;
            case "screen": EngineHost.Output.Write(DescribeScreen()); break;
            case "quit": Application.Quit(); break;
            default: EngineHost.Output.WriteLine("commands: wait S | tap X Y | drag X1 Y1 X2 Y2 | back | screen | quit"); break;
        }
        return !EngineHost.QuitRequested;
    }

    public static void Main(string[] args)
    {
        string dataDir = "save";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
        }
        EngineHost.Output = Console.Out;
        Boot(dataDir);
        string line;
        do
        {
            line = Console.ReadLine() ?? "quit";
        }
        while (Execute(line));
    }
}
