// The start: does the host's part for the game. It builds what the first scene holds, puts the level
// scene's scripted objects in place when that scene activates, then reads typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host builds the first scene's objects, arranges for the level's scripted objects to be built
/// when the scene named "Game level01" activates, and then runs a console loop of two-word
/// commands: "wait seconds", "click name" and "swipe direction". After each command it prints the
/// shown panels and the runner. Boot must run first, because ShownUIs, Click and PrintScreen all
/// read GameManager.Instance and its UIMgr.
/// </summary>
public static class Host
{
    /// <summary>The first scene's boot object; adding GameManager wakes it, as Unity would.</summary>
    public static GameObject Boot()
    {
        var root = new GameObject("GameManager");
        var canvas = Child(root, "Canvas");
        canvas.AddComponent<Canvas>();
        Child(canvas, "ModalUI");
        Child(root, "MainAudio_BGM").AddComponent<AudioSource>();
        Child(root, "SubAudio");
        Child(root, "RoleParent");
        // Far from the level, so the picker's character never meets it.
        Child(root, "ChoiceRoleParent").transform.localPosition = new Vector3(100, 0, 0);
        // The handler is subscribed before GameManager is added, so it is in place whatever
        // GameManager starts when it wakes. Any other scene name builds nothing.
        Engine.SceneActivated += scene =>
        {
            if (scene == "Game level01") BuildLevel();
        };
        root.AddComponent<GameManager>();
        return root;
    }

    /// <summary>The level scene's scripted objects, as its scene file would hold them.</summary>
    public static void BuildLevel()
    {
        // Each ground box is 35 long in z, so the two pieces at z 0 and z 35 join end to end. Its
        // centre is lowered by 0.5 with a height of 1, so the collider spans y -1 to 0 and its top
        // face is at y 0.
        Box("Ground", new Vector3(0, 0, 0), new Vector3(0, -0.5f, 0), new Vector3(2, 1, 35), false, "Ground").AddComponent<Ground>();
        Box("Ground", new Vector3(0, 0, 35), new Vector3(0, -0.5f, 0), new Vector3(2, 1, 35), false, "Ground").AddComponent<Ground>();
        // Centred on y 1 with a height of 1.2, the obstacle spans y 0.4 to 1.6. Like the ground
        // and the dragon, it is solid rather than a trigger.
        var obstacle = Box("Obstacle", new Vector3(0, 1, 6), Vector3.zero, new Vector3(0.4f, 1.2f, 0.5f), false);
        obstacle.layer = LayerMask.NameToLayer("ObstaclesLayers");
        obstacle.AddComponent<Obstacles>();
        Box("Dragon", new Vector3(0, 1, 20), Vector3.zero, new Vector3(0.4f, 1.2f, 0.5f), false).AddComponent<Dragon>();
        Box("Treat", new Vector3(0, 0.3f, 3), Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f), true).AddComponent<ScoreModel>();
        // Mom sits behind the start at z -2.8, and her trigger spans y 0 to 1.
        var mom = Box("Mom", new Vector3(0, 0, -2.8f), new Vector3(0, 0.5f, 0), new Vector3(0.3f, 1, 0.3f), true, "Mom");
        Child(mom, "Ai_pajama").AddComponent<Animator>();
        mom.AddComponent<Mom>();
        var wind = new GameObject("Wind");
        wind.transform.position = new Vector3(0, 1, 5);
        wind.AddComponent<Wind>();
        var stop = new GameObject("StopButton");
        stop.AddComponent<Button>();
        stop.AddComponent<StopButton>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Box(string name, Vector3 at, Vector3 center, Vector3 size, bool trigger, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = at;
        var box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>The panels under the Canvas that are shown (at y 0), topmost last.</summary>
    public static GameObject[] ShownUIs()
    {
        var canvas = GameManager.Instance.UIMgr._mainCanvas.transform;
        // Only direct children of the canvas count, and only when localPosition.y is exactly 0.
        // They come in child-index order, which puts the topmost panel last.
        return Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .Where(ui => ui.localPosition.y == 0).Select(ui => ui.gameObject).ToArray();
    }

    /// <summary>Presses the button or toggle named so, on a shown panel before any other; not on a hidden one.</summary>
    public static bool Click(string name)
    {
        var canvas = GameManager.Instance.UIMgr._mainCanvas.transform;
        var shown = ShownUIs();
        // Walks up the parents until it reaches a child of the canvas, or an object with no
        // parent, and returns that object.
        GameObject Panel(GameObject g) => g.transform.parent == canvas || g.transform.parent == null ? g : Panel(g.transform.parent.gameObject);
        // Root-level objects such as StopButton also pass, because their Panel is themselves.
        // OrderBy puts buttons on shown panels first, since false sorts before true.
        var target = Engine.Objects().Where(g => g.name == name && g.GetComponent<Selectable>() != null)
            .Where(g => shown.Contains(Panel(g)) || Panel(g).transform.parent == null)
            .OrderBy(g => !shown.Contains(Panel(g))).FirstOrDefault();
        // Returns false when nothing matches; otherwise it returns Engine.Click's result.
        return target != null && Engine.Click(target);
    }

    /// <summary>A mouse press and release 100 pixels apart; GUI y grows downward.</summary>
    public static void Swipe(string direction)
    {
        var from = new Vector2(200, 200);
        // Any word other than up, down or left swipes right. For example, "up" goes from (200,200)
        // to (200,100).
        var by = direction == "up" ? new Vector2(0, -100) : direction == "down" ? new Vector2(0, 100)
            : direction == "left" ? new Vector2(-100, 0) : new Vector2(100, 0);
        Engine.Swipe(from, new Vector2(from.x + by.x, from.y + by.y));
    }

    public static void PrintScreen()
    {
        foreach (var ui in ShownUIs())
        {
            var texts = ui.transform.GetComponentsInChildren<Text>().Select(t => $"\"{t.text}\"");
            var presses = ui.transform.GetComponentsInChildren<Selectable>()
                .Select(s => s.gameObject.name + (Engine.CanPress(s.gameObject) ? "(can press)" : "(can't press)"));
            // "(Clone)" is stripped, so instantiated panels print under their prefab names.
            Console.WriteLine("  screen: " + string.Join(" ", new[] { ui.name.Replace("(Clone)", "") }.Concat(texts).Concat(presses)));
        }
        var runner = GameManager.Instance.RoleMgr.GetRole();
        if (runner != null) Console.WriteLine($"  runner: {runner.name} at {runner.transform.position}, time x{Time.timeScale}");
    }

    public static void Main()
    {
        Boot();
        // One step runs the wake-up work before the first screen is printed.
        Engine.Step();
        PrintScreen();
        string line;
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line that does not have exactly two words is skipped without being echoed or
            // printed.
            if (words.Length != 2) continue;
            Console.WriteLine("> " + line.Trim());
            // The invariant culture makes "0.5" parse the same on every machine. A wait does not
            // take the extra single step that other commands take.
            if (words[0] == "wait") Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            else
            {
                // An unknown verb still advances the engine one step below.
                if (words[0] == "click" && !Click(words[1])) Console.WriteLine("  nothing to press: " + words[1]);
                if (words[0] == "swipe") Swipe(words[1]);
                Engine.Step();
            }
            PrintScreen();
        }
    }
}
