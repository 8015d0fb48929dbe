// Stand-in for the engine's player: points the app's folder at the player's folder, loads the
// scene, runs frames of 1/60 s and turns typed commands into the input, physics contacts and
// visibility messages the engine would deliver.  Usage: mono Host.exe [PLAYER_FOLDER] < commands
// With REPORT_SERVER_BASE set to this machine, it also runs the crash and pay-log receiver on that
// port and keeps what the game posts as files in PLAYER_FOLDER/reports.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    const float FrameTime = 1f / 60f;
    static int urlsShown;
    static Vector2 lastPointer;
    /// <summary>The `fill` command's names, in the order of AdNetworkStandIn.Network.</summary>
    static readonly string[] Networks = { "admob", "fb", "unityads" };

    static int Main(string[] args)
    {
        string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "player");
        Application.persistentDataPath = Path.Combine(folder, "files");
        Directory.CreateDirectory(Application.persistentDataPath);
        Console.OutputEncoding = new UTF8Encoding(false);
        // Not stopped: crash uploads still in flight when the app closes arrive before the process ends.
        if (Uri.TryCreate(Environment.GetEnvironmentVariable(HttpUtil.REPORT_SERVER_SETTING), UriKind.Absolute, out Uri reports) && reports.IsLoopback)
        {
            try { new Services.ReportServer(reports.Port, Path.Combine(folder, "reports")).Start(); }
            catch (Exception e) { Console.Error.WriteLine("[reports] not received here, the game posts to whatever listens on port " + reports.Port + ": " + e.Message); }
        }

        Scene.Load();
        for (int i = 0; i < 3; i++) PlayerLoop.Frame(FrameTime);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            string result;
            try
            {
                result = Run(words, ref frames);
            }
            catch (Exception e)
            {
                // The engine logs an exception thrown by an input handler and goes on.
                Debug.LogException(e);
                result = "exception: " + e.GetType().Name + ": " + e.Message;
            }
            if (result == null) { PlayerLoop.Quit(); return 0; }
            for (int i = 0; i < frames; i++) PlayerLoop.Frame(FrameTime);
            Console.WriteLine(result);
            if (Application.quitRequested)
            {
                Console.WriteLine("the game closed the app");
                PlayerLoop.Quit();
                return 0;
            }
        }
        return 0;
    }

    /// <summary>Plays one command; returns its result, or null to close the app.</summary>
    static string Run(string[] w, ref int frames)
    {
        switch (w[0])
        {
            case "show": return Show();
            case "click" when w.Length >= 3: return Click(string.Join(" ", w, 1, w.Length - 2), w[w.Length - 1]);
            case "pick" when w.Length == 2: return Pick(w[1]);
            case "down" when w.Length == 3: return Pointer<IPointerDownHandler>(w, (h, d) => h.OnPointerDown(d));
            case "drag" when w.Length == 3: return Pointer<IDragHandler>(w, (h, d) => h.OnDrag(d));
            case "up" when w.Length == 3: return Pointer<IPointerUpHandler>(w, (h, d) => h.OnPointerUp(d));
            case "tap" when w.Length == 1:
                string down = Pointer<IPointerDownHandler>(new[] { "down", "0", "0" }, (h, d) => h.OnPointerDown(d));
                return down != "ok" ? down : Pointer<IPointerUpHandler>(new[] { "up", "0", "0" }, (h, d) => h.OnPointerUp(d));
            case "hit" when w.Length == 2: return Hit(w[1]);
            case "out" when w.Length == 1: return Out();
            case "wait" when w.Length == 2 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds):
                // Frames are fixed steps of 1/60 s, so "wait 0.5" runs 30 frames and "wait 0"
                // still runs one, whereas the engine's frame times vary.
                frames = Math.Max(1, (int)Math.Round(seconds * 60));
                return "ok";
            case "key" when w.Length == 2 && w[1] == "escape":
                Input.PressKey(KeyCode.Escape);
                return "ok";
            case "fill" when w.Length == 3 && Networks.Contains(w[1]) && (w[2] == "on" || w[2] == "off"):
                AdNetworkStandIn.SetFill((AdNetworkStandIn.Network)Array.IndexOf(Networks, w[1]), w[2] == "on");
                return "ok";
            case "quit" when w.Length == 1: return null;
            default: return "error: unknown command: " + string.Join(" ", w);
        }
    }

    static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Transform t in Scene.Canvas.transform) Describe(t, 0, sb);
        if (LoadNextStage_G.Instance != null && LoadNextStage_G.Instance.currentTurnplate.gameObject.activeInHierarchy) sb.AppendLine("  turnplate z: " + LoadNextStage_G.Instance.currentTurnplate.localEulerAngles.z.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture));
        foreach (string label in PlayerLoop.DrawGUI().Where(l => !string.IsNullOrEmpty(l)))
            foreach (string l in label.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
                sb.AppendLine("  screen log: " + l);
        for (; urlsShown < Application.openedUrls.Count; urlsShown++)
            sb.AppendLine("  opened URL " + Application.openedUrls[urlsShown]);
        return sb.Append("ok").ToString();
    }

    static void Describe(Transform t, int depth, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf) return;
        if (go.name.EndsWith("_P") || go.GetComponent<LoadingPanel>() != null) { sb.AppendLine(new string(' ', depth * 2) + "[" + go.name + "]"); depth++; }
        string pad = new string(' ', depth * 2);
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled && text.text.Length > 0) sb.AppendLine(pad + go.name + ": \"" + text.text + "\"");
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null) sb.AppendLine(pad + go.name + (toggle.isOn ? " [on]" : " [off]"));
        Slider slider = go.GetComponent<Slider>();
        if (slider != null) sb.AppendLine(pad + go.name + " = " + slider.value.ToString("0.###"));
        Button button = go.GetComponent<Button>();
        Image image = go.GetComponent<Image>();
        bool gray = image != null && image.material != null && image.material == PumButtonController_G.grayMaterial;
        if (button != null && button.interactable && button.enabled) sb.AppendLine(pad + go.name + " (button)" + (gray ? " (gray)" : ""));
        foreach (Transform child in t) Describe(child, depth, sb);
    }

    static string Click(string panel, string widget)
    {
        GameObject go;
        if (widget.EndsWith("_FW") || widget.EndsWith("_SW") || widget.EndsWith("_P"))
            go = UIManager_G.instance.GetWidget(panel, widget);
        else
        {
            // Children that the scripts find by name rather than register.
            GameObject root = UIManager_G.instance.GetWidget(panel, panel);
            go = root == null ? null : root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == widget)?.gameObject;
        }
        if (go == null) return "error: no widget " + panel + " " + widget;
        if (!go.activeInHierarchy) return "not shown";
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            if (!button.interactable || !button.enabled) return "not interactable";
            // onClick is called directly, with no pointer event or raycast, so a button covered by
            // another widget still takes the click, whereas the engine reaches onClick through the
            // EventSystem's raycast.
            button.onClick.Invoke();
            return "ok";
        }
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            if (!toggle.interactable || !toggle.enabled) return "not interactable";
            toggle.isOn = toggle.group != null || !toggle.isOn;
            return "ok";
        }
        return "error: " + widget + " is not a button or toggle";
    }

    static string Pick(string knifeName)
    {
        if (!GameController_G.Instance.allKnifes.TryGetValue(knifeName, out KnifeInfo_G knife)) return "error: no knife " + knifeName;
        GameObject icon = KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife(knife).gameObject;
        if (!icon.activeInHierarchy) return "not shown";
        PointerEventData data = new PointerEventData { position = icon.transform.position };
        return ExecuteEvents.Execute<IPointerClickHandler>(icon, data, (h, d) => h.OnPointerClick(d)) ? "ok" : "no handler";
    }

    static string Pointer<T>(string[] w, Action<T, PointerEventData> f) where T : IEventSystemHandler
    {
        Vector2 position = new Vector2(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture));
        // Every pointer event goes to KnifeHitControl_G's object whatever the position, whereas
        // the engine raycasts to find the object under the pointer. The position only fills the
        // event data, and delta is measured from the previous down, drag, up or tap.
        PointerEventData data = new PointerEventData { position = position, delta = position - lastPointer };
        lastPointer = position;
        GameObject stage = KnifeHitControl_G.Instance != null ? KnifeHitControl_G.Instance.gameObject : null;
        if (stage == null || !stage.activeInHierarchy) return "not shown";
        return ExecuteEvents.Execute(stage, data, f) ? "ok" : "no handler";
    }

    /// <summary>The knife in flight: shot (tag Knife), not yet stuck or fallen, collider on.</summary>
    static GameObject FlyingKnife()
    {
        return KnifeHitControl_G.Instance.allOtherKnifes.FirstOrDefault(k => k != null && k.activeInHierarchy && k.CompareTag("Knife")
            && !k.GetComponent<KnifeController_G>().isOther && k.GetComponent<Collider2D>().enabled);
    }

    static string Hit(string what)
    {
        GameObject knife = KnifeHitControl_G.Instance == null ? null : FlyingKnife();
        if (knife == null) return "error: no knife in flight";
        Transform turnplate = LoadNextStage_G.Instance.currentTurnplate;
        GameObject target;
        if (what == "turnplate") target = turnplate.gameObject;
        else
        {
            string[] tags = what == "knife" ? new[] { "Knife", "Other" } : what == "apple" ? new[] { "Apple" } : what == "goldapple" ? new[] { "GoldApple" } : null;
            if (tags == null) return "error: hit turnplate|knife|apple|goldapple";
            target = turnplate.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g != knife && g.activeInHierarchy
                && tags.Contains(g.tag) && g.GetComponent<Collider2D>() != null && g.GetComponent<Collider2D>().enabled);
        }
        if (target == null || !target.activeInHierarchy) return "error: no " + what + " on the turnplate";
        Collider2D knifeCollider = knife.GetComponent<Collider2D>();
        // Both trigger messages are sent by hand, knife first, whether or not the colliders
        // overlap, whereas the engine's physics sends them only on an actual overlap.
        PlayerLoop.SendMessage(knife, "OnTriggerEnter2D", target.GetComponent<Collider2D>());
        PlayerLoop.SendMessage(target, "OnTriggerEnter2D", knifeCollider);
        return "ok";
    }

    /// <summary>Knives that the game let fall (Dynamic bodies) leave the screen.</summary>
    static string Out()
    {
        Rigidbody2D[] bodies = PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<Rigidbody2D>()).ToArray();
        int count = 0;
        foreach (Rigidbody2D body in bodies)
        {
            if (body.bodyType != RigidbodyType2D.Dynamic || !body.gameObject.activeInHierarchy) continue;
            // OnBecameInvisible goes to every active Dynamic body on command, even one still on
            // the screen, whereas the engine sends it when a renderer leaves every camera's view.
            PlayerLoop.SendMessage(body.gameObject, "OnBecameInvisible");
            count++;
        }
        return "ok (" + count + " left the screen)";
    }
}
