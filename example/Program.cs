// Does the Unity editor's part for the game: registers the scene loader, builds the three scenes
// from the game's scripts and plays commands typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        // ReadLine gives null at end of input, which ends the loop. Blank lines still reach Run,
        // which ignores them.
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>
    /// Public so the tests can reset input and reload the menu before each run.
    /// </summary>
    public static void Start()
    {
        Input.ResetInputAxes();
        // Makes one frame equal one physics step, so each Frame runs exactly one FixedUpdate until
        // an fps command changes it.
        Time.deltaTime = Time.fixedDeltaTime;
        // Must be registered before Load, which calls SceneLoader directly.
        Engine.SceneLoader = Build;
        // Load first kills every existing object, so calling Start again discards the old scene.
        Engine.Load(0);
    }

    /// <summary>
    /// Scene 0 is the menu and scene 1 the base. Any other index builds nothing but is still
    /// logged.
    /// </summary>
    static void Build(int scene)
    {
        if (scene == 0)
        {
            var menu = new GameObject("Menu").AddComponent<Menu>();
            // The button's name "Play" is what the command "click Play" finds.
            new GameObject("Play").AddComponent<Button>().onClick.AddListener(menu.LevelStart);
        }
        if (scene == 1) BuildBase();
        Debug.Log("Scene " + scene + " loaded");
    }

    static void BuildBase()
    {
        new GameObject("Inventory").AddComponent<Inventory>();
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.localScale = new Vector3(13, 13, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        // This collider is the first one passed by the touch and leave commands.
        player.AddComponent<Collider2D>();
        player.AddComponent<PlayerController>();
        var camera = new GameObject("Camera").AddComponent<Camer>();
        camera.player = player.transform;
        // The chained assignment starts the camera exactly at its offset, (0, 0, -10).
        camera.transform.position = camera.offset = new Vector3(0, 0, -10);

        Pickup("Iron", "Железо", 1);
        Pickup("Wood", "Дерево", 3);
        Pickup("Stone", "Камень", 2);
        // Stone and Stone2 give the same resource, for 2 + 3 = 5 in total.
        Pickup("Stone2", "Камень", 3);
        var item = ScriptableObject.CreateInstance<Item>();
        item.itemName = "Ключ";
        Trigger("Item").AddComponent<ItemPickup>().item = item;

        var rocket = new GameObject("Rocket").AddComponent<Rocket>();
        // The info text sits on the Rocket object itself, so Show prints it under "Rocket".
        rocket.upgradeInfoText = rocket.gameObject.AddComponent<Text>();
        rocket.upgradeButton = new GameObject("Upgrade").AddComponent<Button>();

        // Solid, not trigger: with the non-trigger player collider, contact reaches the laptop as
        // OnCollision messages carrying a Collision2D.
        var laptop = Solid("Laptop").AddComponent<Laptop>();
        laptop.interact = Prompt("LaptopPrompt", "Нажмите E, чтобы открыть ноутбук");
        laptop.LaptopSc = new GameObject("LaptopScreen");
        var planets = laptop.LaptopSc.AddComponent<PlanetsMenu>();
        planets.info = laptop.LaptopSc.AddComponent<Text>();
        planets.rocket = rocket;
        laptop.LaptopSc.AddComponent<Button>().onClick.AddListener(planets.Btn);
        // Hidden only after AddComponent has sent Awake. While the object is hidden, the engine's
        // Start and Update skip it, and Run's click ignores its button.
        laptop.LaptopSc.SetActive(false);

        var pad = Solid("LaunchPad").AddComponent<StartFly>();
        pad.interact = Prompt("LaunchPrompt", "Нажмите E для запуска");
        pad.PM = planets;
    }

    static void Pickup(string name, string resourceName, int amount)
    {
        var pickup = Trigger(name).AddComponent<ResourcePickup>();
        pickup.resourceName = resourceName;
        pickup.amount = amount;
    }

    static GameObject Trigger(string name)
    {
        // Reuses Solid and flips its one collider to trigger, so contacts arrive as OnTrigger
        // messages.
        var gameObject = Solid(name);
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        return gameObject;
    }

    static GameObject Solid(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    static Text Prompt(string name, string text)
    {
        var prompt = new GameObject(name).AddComponent<Text>();
        prompt.text = text;
        prompt.gameObject.SetActive(false);
        return prompt;
    }

    /// <summary>
    /// Killed objects leave Engine.Objects, so a destroyed name gives null. With duplicate names,
    /// the earliest created wins.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static Collider2D Collider(string name) => Find(name)?.GetComponent<Collider2D>();

    public static void Run(string line)
    {
        // Repeated spaces are dropped. An empty line yields no words, so FirstOrDefault gives
        // null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // Needs exactly three words. For example, "axis Horizontal -1" sets Horizontal to -1,
            // parsed with a dot regardless of locale.
            case "axis" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var value):
                Input.SetAxis(argument, value);
                break;
            // Enum.TryParse also accepts numeric text. The pressed key is cleared at the end of
            // the next frame, so the press lasts one frame.
            case "key" when Enum.TryParse(argument, out KeyCode key):
                Input.PressKey(key);
                Engine.Frame();
                break;
            case "touch" when Collider(argument) is Collider2D other:
                Engine.Touch(Collider("Player"), other);
                Engine.Frame();
                break;
            case "leave" when Collider(argument) is Collider2D other:
                Engine.Leave(Collider("Player"), other);
                Engine.Frame();
                break;
            case "click" when Find(argument)?.GetComponent<Button>() is Button button:
                // The click runs in the frame's event slot, after physics and before Update. A
                // hidden button, such as the laptop screen before it opens, does nothing.
                Engine.Frame(() => { if (button.gameObject.activeSelf) button.onClick.Invoke(); });
                break;
            // Requiring rate > 0 avoids division by zero. For example, "fps 200" sets 0.005 s, so
            // physics steps once every four frames.
            case "fps" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var rate) && rate > 0:
                Time.deltaTime = 1 / rate;
                break;
            // A zero or negative count runs no frame.
            case "frames" when int.TryParse(argument, out var count):
                for (int i = 0; i < count; i++) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command or name: " + line);
                break;
        }
    }

    static void Show()
    {
        // Only active objects are listed, so hidden prompts and screens stay out.
        foreach (var gameObject in Engine.Objects.Where(o => o.activeSelf))
        {
            Console.WriteLine($"{gameObject.name} at {gameObject.transform.position}, scale {gameObject.transform.localScale}");
            var text = gameObject.GetComponent<Text>();
            if (text != null) Console.WriteLine("  text: " + text.text.TrimEnd().Replace("\n", "\n    "));
        }
        var animator = Find("Player")?.GetComponent<Animator>();
        if (animator != null) Console.WriteLine("Player isRunning: " + animator.GetBool("isRunning"));
    }
}
