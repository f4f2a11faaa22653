/*
 * Each test starts from a fresh menu scene, feeds command lines to Program.Run, and then checks
 * objects found by name, Inventory.instance and the console output. Engine.Objects, Input and
 * Inventory.instance are static and shared, so parallel runs are turned off and every test must
 * rebuild its state through Start. Commands that name a missing object fall through to Run's
 * default branch and run no frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays typed commands through the example program, from the menu scene.
public class GameTests
{
    /// <summary>
    /// All four pickups stay in contact because none is left, so a single E press follows.
    /// BuildBase gives Железо 1, Дерево 3 and Камень 2 + 3 = 5, and the test below expects all
    /// three to be exactly spent by the upgrade to level two.
    /// </summary>
    static readonly string[] PayUpgrade = { "touch Iron", "touch Wood", "touch Stone", "touch Stone2", "key E", "click Upgrade" };

    /// <summary>
    /// xUnit builds a new instance for each test, so Start reloads scene 0 and clears input before
    /// every test.
    /// </summary>
    public GameTests() => Program.Start();

    static void Play(params string[] commands) => Array.ForEach(commands, Program.Run);

    static GameObject Find(string name) => Program.Find(name);

    [Fact]
    public void InventoryReadsUnknownNamesAsZeroAndSubtractsWithoutClamp()
    {
        Play("click Play");
        var inventory = Inventory.instance;
        Assert.Same(Find("Inventory").GetComponent<Inventory>(), inventory);
        Assert.Equal(0, inventory.GetResourceAmount("Золото"));
        inventory.AddResource("Железо", 2);
        inventory.AddResource("Железо", -5);
        // No clamping: 2 plus -5 leaves -3.
        Assert.Equal(-3, inventory.GetResourceAmount("Железо"));

        // A second Inventory is expected to be gone after one frame, while the first stays the
        // instance.
        new GameObject("Inventory2").AddComponent<Inventory>();
        Play("frames 1");
        Assert.Same(inventory, Inventory.instance);
        Assert.Null(Find("Inventory2"));
    }

    [Fact]
    public void MenuStartsTheBase()
    {
        // There is no "Nothing" object, and the menu scene has no Rocket yet, so both commands
        // print the unknown message and change nothing.
        Play("click Nothing", "click Rocket");
        Assert.Null(Find("Player"));
        Play("click Play");
        Assert.NotNull(Find("Player"));
        Assert.Null(Find("Play"));
    }

    [Fact]
    public void PlayerWalksAndFlipsWhileTheCameraEasesAfter()
    {
        // At the default frame length each of the 11 frames runs one physics step. The camera is
        // expected to lag strictly between its start and the player.
        Play("click Play", "axis Horizontal -1", "frames 11");
        var player = Find("Player");
        Assert.Equal(-1, player.transform.position.x, 3);
        Assert.Equal(-13, player.transform.localScale.x);
        Assert.True(player.GetComponent<Animator>().GetBool("isRunning"));
        var camera = Find("Camera").transform.position;
        Assert.InRange(camera.x, -0.99f, -0.01f);
        Assert.Equal(-10, camera.z);

        // Stopping clears isRunning but keeps the facing, so x scale stays negative.
        Play("axis Horizontal 0", "frames 1");
        Assert.False(player.GetComponent<Animator>().GetBool("isRunning"));
        Assert.Equal(-13, player.transform.localScale.x);
    }

    [Fact]
    public void ResourceIsTakenWithEOnlyInRange()
    {
        // Leaving removes the contact before E is pressed, so the press takes nothing.
        Play("click Play", "touch Wood", "leave Wood", "key E");
        Assert.Equal(0, Inventory.instance.GetResourceAmount("Дерево"));
        Assert.NotNull(Find("Wood"));
        Play("touch Wood", "key E");
        Assert.Equal(3, Inventory.instance.GetResourceAmount("Дерево"));
        Assert.Null(Find("Wood"));
    }

    [Fact]
    public void ItemIsPickedUpOnceWithE()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        // The second E comes after the item is destroyed.
        Play("click Play", "touch Item", "key E", "key E");
        Assert.Null(Find("Item"));
        // Splitting on the message gives 2 pieces only when it was printed exactly once.
        Assert.Equal(2, log.ToString().Split("Picked up: Ключ").Length);
    }

    [Fact]
    public void RocketUpgradeIsRefusedWhileShortAndDoneOncePaid()
    {
        Play("click Play", "touch Iron", "touch Wood", "touch Stone", "key E", "click Upgrade");
        var rocket = Find("Rocket").GetComponent<Rocket>();
        Assert.Equal(1, rocket.level);
        Assert.Equal(1, Inventory.instance.GetResourceAmount("Железо"));
        Assert.Equal(3, Inventory.instance.GetResourceAmount("Дерево"));

        Play("touch Stone2", "key E", "click Upgrade");
        Assert.Equal(2, rocket.level);
        foreach (var resource in new[] { "Железо", "Дерево", "Камень" })
            Assert.Equal(0, Inventory.instance.GetResourceAmount(resource));
        var info = rocket.GetComponent<Text>().text;
        Assert.Contains("(Уровень: 2)", info);
        Assert.Contains("Железо: 2\nДерево: 6\nКамень: 10", info);
    }

    [Fact]
    public void LaptopOpensWithEAtAnyFrameRateAndStaysOpenWhenLeft()
    {
        Play("click Play", "touch Laptop");
        Assert.True(Find("LaptopPrompt").activeSelf);
        Assert.False(Find("LaptopScreen").activeSelf);
        // At 200 fps a frame is 0.005 s, below the 0.02 s physics step, so the E frame runs no
        // FixedUpdate and the press must still be seen.
        Play("fps 200", "key E");
        Assert.True(Find("LaptopScreen").activeSelf);
        // Back at 50 fps, 0.005 + 0.02 = 0.025 runs one step, which delivers the exit.
        Play("fps 50", "leave Laptop");
        Assert.False(Find("LaptopPrompt").activeSelf);
        Assert.True(Find("LaptopScreen").activeSelf);
    }

    [Fact]
    public void PlanetsMenuIsReadyOnlyAtRocketLevelTwo()
    {
        Play("click Play", "touch Laptop", "key E", "click LaptopScreen");
        var screen = Find("LaptopScreen");
        Assert.False(screen.GetComponent<PlanetsMenu>().isReady);
        Assert.Equal("Требуется 2 уровень ракеты!", screen.GetComponent<Text>().text);

        Play(PayUpgrade);
        Play("click LaptopScreen");
        Assert.True(screen.GetComponent<PlanetsMenu>().isReady);
        Assert.Equal("Ракета готова к запуску!", screen.GetComponent<Text>().text);
    }

    [Fact]
    public void LaunchLoadsTheNextSceneOnlyWhenReadyAtAnyFrameRate()
    {
        // Before the upgrade, E on the pad shows the prompt and the base scene stays loaded.
        Play("click Play", "touch LaunchPad", "key E");
        Assert.True(Find("LaunchPrompt").activeSelf);
        Assert.NotNull(Find("Player"));

        Play(PayUpgrade);
        // Once ready, E at 200 fps loads a scene at the end of the frame. Build creates nothing
        // for any index other than 0 and 1, so no objects remain.
        Play("touch Laptop", "key E", "click LaptopScreen", "fps 200", "key E");
        Assert.Empty(Engine.Objects);
    }
}
