// The engine's part: lays out each scene's objects in code, runs the fixed-step frames and reads typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The collider object the block overlapped on the last physics step; comparing against it
    /// makes OnCollisionEnter fire once on entry, not on every step spent inside.
    /// </summary>
    static GameObject touching;

    /// <summary>
    /// Menu is index 0 and levels "1" to "11" are indices 1 to 11, so a level's name equals its
    /// build index; "levels" is 12 and "credit" 13. Layout builds each scene's objects as soon as
    /// it loads.
    /// </summary>
    static Host()
    {
        SceneManager.scenesInBuild = "menu 1 2 3 4 5 6 7 8 9 10 11 levels credit".Split(' ');
        SceneManager.sceneLoaded += Layout;
    }

    public static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        Boot("menu");
        Print();
        // The loop's step prints after each command: one state line for the boot, then one per
        // input line.
        for (string line; (line = Console.ReadLine()) != null; Print()) Run(line);
    }

    public static void Boot(string scene) => SceneManager.LoadScene(scene);

    public static GameObject Named(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name);

    // The scene's first T, shown or hidden, that matches.
    public static T Any<T>(Func<T, bool> match = null) => SceneManager.objects.SelectMany(g => g.components).OfType<T>()
        .FirstOrDefault(c => match == null || match(c));

    /// <summary>
    /// Only enabled scripts on shown objects get messages. ToArray takes a snapshot, so a script
    /// that loads a scene (clearing the object list) mid-loop does not break the enumeration; the
    /// rest of the old snapshot is still called.
    /// </summary>
    static MonoBehaviour[] Scripts() => SceneManager.objects.Where(g => g.activeSelf)
        .SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToArray();

    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Every scene but the menu gets Menugit on its root; any name besides menu, levels and credit
    /// is a level, and all levels share one track.
    /// </summary>
    static void Layout(Scene scene)
    {
        touching = null;
        var root = new GameObject("Canvas");
        if (scene.name != "menu") root.AddComponent<Menugit>();
        if (scene.name == "menu")
        {
            root.AddComponent<Start>();
            root.AddComponent<levelmenu>();
            root.AddComponent<credit>();
            root.AddComponent<QUIT>();
        }
        else if (scene.name == "levels")
        {
            root.AddComponent<levelkilit>();
            var pages = root.AddComponent<panelkontrol>();
            pages.panel1 = new GameObject("panel1");
            pages.panel2 = new GameObject("panel2");
            pages.panel2.SetActive(false);
            // Buttons are named "1" to "11", so Click("3") finds level 3's button.
            for (int i = 1; i <= 11; i++) Add<Button>(i.ToString()).gameObject.AddComponent<LvlSistemi>();
        }
        else if (scene.name != "credit") Level(root);
        // Start runs after every field above is wired, so each Start sees its references set.
        foreach (var script in Scripts()) script.Call("Start");
    }

    static void Level(GameObject root)
    {
        var player = Add<Player>("Player");
        var block = player.gameObject;
        block.transform.position = new Vector3(0, 1, 0);
        player.rb = block.AddComponent<Rigidbody>();
        var manager = root.AddComponent<GameManager>();
        manager.completelevel = Add<Image>("LevelComplete", false).gameObject;
        manager.gameoverpanel = Add<Image>("GameOver", false).gameObject;
        root.AddComponent<LevelComplete>();
        root.AddComponent<levelmenu>();
        root.AddComponent<gec>();
        var follow = Add<FollowPlayer>("Main Camera");
        follow.player = block.transform;
        follow.offset = new Vector3(0, 2, -6);
        var counter = Add<score>("Score");
        counter.player = block.transform;
        counter.skortext = counter.gameObject.AddComponent<Text>();
        var joy = Add<Image>("Joystick");
        joy.rectTransform.sizeDelta = new Vector2(200, 200);
        var knob = Add<Image>("Knob");
        knob.rectTransform.sizeDelta = new Vector2(100, 100);
        knob.transform.SetParent(joy.transform);
        joy.gameObject.AddComponent<joystick>().kup = block;

        var colli = block.AddComponent<PlayerColli>();
        colli.movement = player;
        colli.gameManager = manager;
        colli.gameoverpanel = manager.gameoverpanel;
        colli.joy = joy.gameObject;
        var end = Add<End>("End");
        end.transform.position = new Vector3(0, 1, 250);
        end.gamemanager = manager;
        end.joy = joy.gameObject;
        end.skorpanel = counter.gameObject;
        // Obstacles at z 60, 130 and 200, the middle one at x -4: a block driving straight at x 0
        // hits the cube at z 60.
        foreach (var (x, z) in new[] { (0, 60), (-4, 130), (0, 200) }) Add<Collider>("Cube").transform.position = new Vector3(x, 1, z);
    }

    // One fixed step in the engine's order: FixedUpdate, physics, Update, then the clock and due Invoke calls.
    public static void Frame()
    {
        foreach (var script in Scripts()) script.Call("FixedUpdate");
        // Only the first Rigidbody is simulated, and only level scenes create one.
        if (Any<Rigidbody>() is Rigidbody rb) Physics(rb);
        foreach (var script in Scripts()) script.Call("Update");
        Time.time += Time.deltaTime;
        // The 0.001 slack absorbs float error in summing 0.02, so Invoke(m, 1) made at time 0
        // fires on the 50th frame. ToList allows removal while looping, and entries these calls
        // add wait for a later frame.
        foreach (var due in MonoBehaviour.invoked.Where(i => i.time <= Time.time + 0.001f).ToList())
        {
            MonoBehaviour.invoked.Remove(due);
            due.target.Call(due.method);
        }
    }

    // Velocity moves the block, gravity pulls it off the road (|x| > 8), a collider within 1 stops it, End's z triggers.
    static void Physics(Rigidbody rb)
    {
        var was = rb.position;
        // Gravity acts only off the road: at x = 9 the vertical speed drops by 0.1962 each step.
        if (Math.Abs(was.x) > 8) rb.velocity.y -= 9.81f * Time.deltaTime;
        var now = was + rb.velocity * Time.deltaTime;
        if (rb.constraints == RigidbodyConstraints.FreezePositionZ) now.z = was.z;
        rb.transform.position = now;
        // A hit means x and z both lie within 1 of the new position; y is ignored, so a falling
        // block still hits.
        var hit = Any<Collider>(c => Math.Abs(c.transform.position.x - now.x) < 1 && Math.Abs(c.transform.position.z - now.z) < 1);
        if (hit != null && hit.gameObject != touching)
        {
            rb.velocity = Vector3.zero;
            // Every MonoBehaviour on the block gets the message, enabled or not.
            foreach (var script in rb.gameObject.components.OfType<MonoBehaviour>()) script.Call("OnCollisionEnter", new Collision { collider = hit });
        }
        touching = hit?.gameObject;
        var end = Any<End>();
        // Fires only on the crossing step: z going from 249.9 to 250.1 triggers, and a block
        // already past 250 never triggers again.
        if (was.z < end.transform.position.z && now.z >= end.transform.position.z) end.Call("OnTriggerEnter");
    }

    // A UI button: an interactable level button opens its level; "Class.method" calls that script's method.
    public static void Click(string target)
    {
        var button = Named(target)?.GetComponent<Button>();
        var parts = target.Split('.');
        // A locked level button does nothing. Without a button, "GameManager.EndGame" calls
        // EndGame on the first GameManager, hidden or disabled too; a name without a dot serves as
        // both class and method.
        if (button != null && button.interactable) Any<levelkilit>().Bolumac(target);
        else if (button == null) Any<MonoBehaviour>(m => m.GetType().Name == parts[0])?.Call(parts[^1]);
    }

    public static void Run(string line)
    {
        // "key d 5" holds d for five frames, then releases it; a key no script asks for just
        // passes frames. Drag passes its two numbers as the pointer position, and unknown commands
        // are ignored.
        var a = line.Split(' ');
        if (a[0] == "key")
        {
            Input.held = a[1];
            for (int i = 0; i < int.Parse(a[2]); i++) Frame();
            Input.held = null;
        }
        else if (a[0] == "drag") Any<joystick>()?.OnPointerDown(new PointerEventData { position = new Vector2(float.Parse(a[1]), float.Parse(a[2])) });
        else if (a[0] == "release") Any<joystick>()?.OnPointerUp(new PointerEventData());
        else if (a[0] == "click") Click(a[1]);
    }

    /// <summary>
    /// Block, camera, score and knob appear only when a Player exists; locked buttons get
    /// "(locked)" and an unset "bolum" prints 0.
    /// </summary>
    static void Print()
    {
        var line = "scene " + SceneManager.GetActiveScene().name;
        if (Named("Player") is GameObject block)
            line += $" | block {block.transform.position} camera {Named("Main Camera").transform.position} score {Any<Text>().text} knob {Named("Knob").GetComponent<Image>().rectTransform.anchoredPosition.x}";
        line += " | active " + string.Join(" ", SceneManager.objects.Where(g => g.activeSelf).Select(g => g.name));
        var buttons = SceneManager.objects.Select(g => g.GetComponent<Button>()).Where(b => b != null).Select(b => b.name + (b.interactable ? "" : "(locked)"));
        if (buttons.Any()) line += " | levels " + string.Join(" ", buttons);
        Console.WriteLine(line + " | bolum " + PlayerPrefs.GetInt("bolum"));
    }
}
