// The game's two scenes, built in code as their scene files would build them, and listed as the build
// settings list them.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Order matters here: index i of these arrays lines up with index i of the shop's TrailText
    /// and AllTrails.
    /// </summary>
    static readonly string[] Trails = { "WindTrail", "ToxicTrail", "IceTrail", "FireTrail", "ShadowTrail", "RainbowTrail" };
    /// <summary>
    /// "Default" is index 5, which is the material the player starts with. SkinText takes only the
    /// first five entries, so Default has no price text.
    /// </summary>
    static readonly string[] Skins = { "Red", "Green", "Blue", "Purple", "Yellow", "Default" };

    /// <summary>
    /// This must run before Engine.Load, which looks a scene up by name in this dictionary; calling
    /// it again just overwrites the same two entries.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["SampleScene"] = SampleScene;
    }

    static void Menu()
    {
        Make("StartButton").AddComponent<StartGame>();
        var settings = Make("Settings").AddComponent<GameSettingsUI>();
        settings.vibrationToggle = Make("VibrationToggle", settings.gameObject).AddComponent<Toggle>();
        // The listener is added after the Toggle is made, so ToggleVibration runs only when isOn
        // actually changes to a new value.
        settings.vibrationToggle.onValueChanged.AddListener(settings.ToggleVibration);
    }

    static void SampleScene()
    {
        // Every manager shares this one object, so a "click GameManager <method>" command reaches
        // whichever of them declares the method.
        var manager = Make("GameManager");
        var data = manager.AddComponent<PlayerData>();
        var play = manager.AddComponent<GamePlay>();
        var over = manager.AddComponent<GameOver>();
        var shop = manager.AddComponent<Shop>();
        var saving = manager.AddComponent<LoadingSavingData>();
        manager.AddComponent<Ads>().P = data;
        manager.AddComponent<Leaderboard>();
        var pause = manager.AddComponent<PauseUI>();

        var player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(7.5f, 0.5f, -4f);
        var playerm = player.AddComponent<Playerm>();
        playerm.rb = player.AddComponent<Rigidbody>();
        // Each skin name becomes a Material of the same name, so AllSkins[5] is "Default" and is
        // the material set on the next line.
        playerm.AllSkins = Skins.Select(skin => new Material(skin)).ToArray();
        player.AddComponent<Renderer>().sharedMaterial = playerm.AllSkins[5];
        player.AddComponent<Collider>();
        playerm.Gameplay = play;
        // Because CubeDied is tagged "Untagged", Prefab gives it neither a DestroyObject nor a
        // Collider.
        playerm.CubeDied = Prefab("CubeDied", "Untagged");
        playerm.S = shop;

        var camera = Make("Camera").AddComponent<FollowPlayer>();
        camera.Player = player.transform;
        // The camera's offset from the player: 10 units back along x and 3 up.
        camera.PlayerVector = new Vector3(-10f, 3f, 0f);
        Make("Ground").AddComponent<Collider>();

        play.Player = data;
        play.Gameover = over;
        play.Gameplaytext = Make("GameplayText");
        play.ScoreText = Text("ScoreText", play.Gameplaytext);
        play.PlayerM = player;
        play.Gold = Prefab("Gold", "Money");
        play.Ball = Prefab("Ball", "Ball");

        over.Player = data;
        // These menus are hidden roots; their child texts inherit that hidden state through
        // activeInHierarchy.
        over.OpenGameOverMenu = Make("GameOverMenu", null, false);
        over.LifeText = Text("LifeText", over.OpenGameOverMenu);
        over.ScoreText = Text("ScoreText", over.OpenGameOverMenu);
        over.BestScoreText = Text("BestScoreText", over.OpenGameOverMenu);
        over.CashText = Text("CashText", over.OpenGameOverMenu);
        over.AdPoupup = Make("AdPopup", null, false);
        over.OpenShopMenu = Make("ShopMenu", null, false);

        shop.P = data;
        shop.G = over;
        // The shop menu and the game-over script's OpenShopMenu are the same object, so both
        // scripts show and hide one panel.
        shop.ShopMenu = over.OpenShopMenu;
        shop.TrailMenu = Make("TrailMenu", shop.ShopMenu);
        // TrailMenu starts visible and SkinMenu hidden; both are shown only while ShopMenu itself
        // is active.
        shop.SkinMenu = Make("SkinMenu", shop.ShopMenu, false);
        shop.MoneyText = Text("MoneyText", shop.ShopMenu);
        shop.TrailText = Trails.Select(trail => Text(trail + "Text", shop.TrailMenu)).ToArray();
        shop.SkinText = Skins.Take(5).Select(skin => Text(skin + "SkinText", shop.SkinMenu)).ToArray();
        // The trails are hidden children of the player, so a trail shows only once it is set
        // active and only while the player is active.
        shop.AllTrails = Trails.Select(trail => Make(trail, player, false)).ToArray();

        saving.P = data;
        saving.S = shop;
        pause.pauseBtn = Make("PauseButton");
        pause.pauseMenu = Make("PauseMenu", null, false);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        // With no parent the transform's parent is null, which makes the object a root whose
        // activeInHierarchy depends only on itself.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static TextMeshProUGUI Text(string name, GameObject parent) => Make(name, parent).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// A template for Instantiate: not in the scene. Coins and balls fall and break.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        // The GameObject constructor puts every new object into Engine.objects; Prefab takes it
        // back out, so Find, show and the player loop never see the template.
        var prefab = Make(name);
        prefab.tag = tag;
        Engine.objects.Remove(prefab);
        // Only the coin ("Money") and ball ("Ball") templates get DestroyObject and a Collider;
        // Instantiate copies these components onto each clone.
        if (tag != "Untagged")
        {
            prefab.AddComponent<DestroyObject>();
            prefab.AddComponent<Collider>();
        }
        return prefab;
    }
}
