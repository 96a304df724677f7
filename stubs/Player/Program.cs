// The player: does what Unity does at start (builds the start objects), then runs frames and reads
// one command a line from standard input until its end. See README for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("player: " + e.Message); Engine.Frame(); }
        }
        return 0;
    }

    /// <summary>The start objects of the game's scene, then one second of frames.</summary>
    public static void Start()
    {
        var main = new GameObject("Main Camera") { tag = "MainCamera" };
        main.transform.position = new Vector3(0, 10, -10);
        main.AddComponent<Camera>();
        var ui = new GameObject("UICamera") { tag = "uicamera" };
        ui.AddComponent<Camera>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        new GameObject("GameTableMono").AddComponent<GameTableMono>();
        new GameObject("UnionADCore").AddComponent<UnionADCore>();
        new GameObject("Init").AddComponent<Init>();
        // Time moves only when a command runs frames, starting with this one second before the
        // first command is read, unlike Unity, where frames run on their own in real time.
        Engine.Run(1);
    }

    /// <summary>Object names joined by "/" from a root object (a name may hold a "/" itself, and
    /// "(Clone)" may be left out); "name#k" is the k-th (from 0) of several children with one
    /// name, "name*" matches names that begin so, and a plain name picks an active one first.</summary>
    static GameObject Find(string path)
    {
        var parts = path.Split('/');
        // Inactive roots are searched too, after active ones, unlike Unity's GameObject.Find,
        // which returns active objects only.
        var roots = Engine.Roots.OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
        for (int n = parts.Length; n >= 1; n--)
        {
            var name = string.Join("/", parts.Take(n));
            var root = roots.FirstOrDefault(g => g.name == name || g.name == name + "(Clone)");
            var t = root != null ? Down(root.transform, parts.Skip(n).ToArray()) : null;
            if (t != null) return t.gameObject;
        }
        throw new Exception("no object " + path);
    }

    static Transform Down(Transform t, string[] parts)
    {
        if (parts.Length == 0) return t;
        for (int n = parts.Length; n >= 1; n--)
        {
            var part = string.Join("/", parts.Take(n));
            int k = -1, hash = part.LastIndexOf('#');
            if (hash >= 0 && int.TryParse(part.Substring(hash + 1), out k)) part = part.Substring(0, hash); else k = -1;
            bool prefix = part.EndsWith("*");
            var stem = part.TrimEnd('*');
            var named = t.Cast<Transform>().Where(c => prefix ? c.name.StartsWith(stem) : c.name == part || c.name == part + "(Clone)").ToList();
            var child = k >= 0 ? named.Skip(k).FirstOrDefault() : named.OrderBy(c => c.gameObject.activeSelf ? 0 : 1).FirstOrDefault();
            var found = child != null ? Down(child, parts.Skip(n).ToArray()) : null;
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>A point: an object's path, or "X Y" on the screen. A UI object gives its (x, y);
    /// an object of the world gives its ground point (x, z), which rays from above hit.</summary>
    static (GameObject, Vector2) Point(string arg)
    {
        var nums = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (nums.Length == 2 && float.TryParse(nums[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(nums[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            return (null, new Vector2(x, y));
        var go = Find(arg);
        var p = go.transform.position;
        return (go, go.transform is RectTransform ? new Vector2(p.x, p.y) : new Vector2(p.x, p.z));
    }

    static void Command(string line)
    {
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp);
        string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        switch (cmd)
        {
            case "wait":
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "tap":
            {
                var go = Find(arg);
                var btn = go.GetComponent<Button>();
                if (!EventSystem.Visible(go)) Console.WriteLine("player: " + arg + " is not shown");
                else if (btn != null) { if (!btn.Press()) Console.WriteLine("player: " + arg + " is not interactable"); }
                else go.SendMessage("OnMouseDown");
                break;
            }
            case "down":
            {
                var (go, p) = Point(arg);
                Input.SetMouse(true, p);
                if (go != null && go.transform is RectTransform) EventSystem.PointerDown(go, p);
                else if (go != null) go.SendMessage("OnMouseDown");
                break;
            }
            case "move":
            {
                var (go, p) = Point(arg);
                Input.mousePosition = p;
                EventSystem.PointerMove(p);
                break;
            }
            case "up":
            {
                var (go, p) = Point(arg);
                Input.SetMouse(false, p);
                EventSystem.PointerUp(go, p);
                break;
            }
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "type":
            {
                int s = arg.IndexOf(' ');
                var field = Find(s < 0 ? arg : arg.Substring(0, s)).GetComponent<InputField>();
                if (field == null) throw new Exception("no input field at " + arg);
                field.Type(s < 0 ? "" : arg.Substring(s + 1));
                break;
            }
            case "touch":
            case "leave":
            {
                var ab = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Physics.Contact(Find(ab[0]), Find(ab[1]), cmd == "touch");
                break;
            }
            case "send":
            {
                var a = arg.Split(' ', 3);
                var go = Find(a[0]);
                if (a.Length > 2) go.SendMessage(a[1], a[2]); else go.SendMessage(a[1]);
                break;
            }
            case "screen":
                Engine.Frame();
                Console.Write(Screen());
                return;
            default:
                throw new Exception("unknown command " + cmd);
        }
        Engine.Frame();
    }

    /// <summary>Each shown canvas in draw order, and under it its active objects with their text,
    /// sprite and whether a button is interactable; then the world's bodies and colliders.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        var canvases = Engine.AllObjects().Select(g => g.GetComponent<Canvas>())
            .Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy && c.transform.parent == null)
            .OrderBy(c => c.sortingOrder).ToList();
        foreach (var c in canvases)
        {
            sb.AppendLine("[" + c.name + "]");
            foreach (Transform ch in c.transform) Describe(ch, 1, sb);
        }
        var bodies = Engine.AllObjects().Where(g => g.activeInHierarchy && (g.GetComponent<Rigidbody>() != null || g.GetComponent<Rigidbody2D>() != null
            || g.GetComponent<Collider>() != null || g.GetComponent<Collider2D>() != null)).ToList();
        if (bodies.Count > 0) sb.AppendLine("[world]");
        foreach (var g in bodies)
        {
            var rb = g.GetComponent<Rigidbody>();
            var rb2 = g.GetComponent<Rigidbody2D>();
            var v = rb != null ? rb.velocity : rb2 != null ? (Vector3)rb2.velocity : Vector3.zero;
            sb.AppendLine("  " + Path(g.transform) + " at " + g.transform.position + (rb != null || rb2 != null ? " moving " + v : ""));
        }
        return sb.ToString();
    }

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    static void Describe(Transform t, int depth, StringBuilder sb)
    {
        var go = t.gameObject;
        if (!go.activeSelf) return;
        var parts = new StringBuilder(new string(' ', depth * 2) + go.name);
        var text = go.GetComponent<Text>();
        if (text != null && text.enabled) parts.Append(" \"" + text.text.Replace("\n", "\\n") + "\"");
        var tmp = go.GetComponent<TMP_Text>();
        if (tmp != null && tmp.enabled) parts.Append(" \"" + tmp.text.Replace("\n", "\\n") + "\"");
        var input = go.GetComponent<InputField>();
        if (input != null) parts.Append(" input \"" + input.text + "\"");
        var img = go.GetComponent<Image>();
        if (img != null && img.enabled && img.sprite != null) parts.Append(" <" + img.sprite.name + ">");
        if (img != null && !img.enabled) parts.Append(" (image hidden)");
        if (img != null && img.enabled && (img.color.r < 0.99f || img.color.g < 0.99f || img.color.b < 0.99f))
            parts.Append(string.Format(" #{0:X2}{1:X2}{2:X2}", (int)(img.color.r * 255 + 0.5f), (int)(img.color.g * 255 + 0.5f), (int)(img.color.b * 255 + 0.5f)));
        if (img != null && img.enabled && img.fillAmount != 1) parts.Append(" fill " + img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        var spine = go.GetComponent<Spine.Unity.SkeletonGraphic>();
        if (spine != null && spine.skeletonDataAsset != null) parts.Append(" spine <" + spine.skeletonDataAsset.name + ">");
        var btn = go.GetComponent<Button>();
        if (btn != null) parts.Append(btn.IsInteractable() && btn.enabled ? " [button]" : " [button off]");
        float z = t.localEulerAngles.z, s = t.localScale.x;
        if (Mathf.Abs(z) > 0.05f && Mathf.Abs(z - 360) > 0.05f) parts.Append(" rot " + z.ToString("0.0", CultureInfo.InvariantCulture));
        if (Mathf.Abs(s - 1) > 0.005f) parts.Append(" scale " + s.ToString("0.00", CultureInfo.InvariantCulture));
        sb.AppendLine(parts.ToString());
        foreach (Transform ch in t) Describe(ch, depth + 1, sb);
    }
}
