using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The inspector content: levels, items, battle stages, store items and sprites, kept as prefabs
/// (assets that outlive scene loads), made on first use and again after EngineHost.Reset.
/// </summary>
public static partial class ExampleHost
{
    static GameLevelManager levelList, huntLevels, battleLevels;
    static BattleStageManager battleStages;
    static GameObject board, animals;
    static ShootingGun[] guns;
    static ShootingRedDot[] redDots;
    static ShootingBullet[] bullets;
    static Sprite[] avatars, animalSprites, starSprites;

    static T Cached<T>(ref T field, Func<T> build) where T : UnityEngine.Object
    {
        if (!field)
            field = build();
        return field;
    }

    static T[] Cached<T>(ref T[] field, Func<T[]> build) where T : UnityEngine.Object
    {
        if (field == null || field.Any(x => !x))
            field = build();
        return field;
    }

    /// <summary>The level list's levels: two groups of Score levels with a bullet limit on a target board.</summary>
    public static GameLevelManager LevelList { get { return Cached(ref levelList, () => Levels("LevelListLevels", "Game", 0, 2, 3, (level, i) =>
    {
        level.bulletLimit = 3 + i / 2;
        level.starScores = new[] { 10 + 4 * i, 20 + 4 * i, 30 + 4 * i };
        level.haveWind = i >= 2;
        level.targetPrefab = Board;
    })); } }

    /// <summary>The hunting levels: Kill goals on two animals; one with a fixed organ (Head), one with a time limit.</summary>
    public static GameLevelManager HuntLevels { get { return Cached(ref huntLevels, () => Levels("HuntingLevels", "Hunt", 2, 2, 3, (level, i) =>
    {
        level.goalType = ShootingGameGoalType.Kill;
        level.bulletLimit = 5;
        level.killGoalData.killCount = 1 + i / 2;
        level.killGoalData.isFixedOrgan = i % 3 == 1;
        level.killGoalData.fixedOrgan = i == 1 ? ShootingTarget.OrganType.Head : ShootingTarget.OrganType.Heart;
        level.limitType = i % 3 == 2 ? ShootingGameLimitType.Time : ShootingGameLimitType.Bullet;
        level.timeLimit = 30;
        level.starScores = new[] { 1, 2, 3 };
        level.haveWind = i >= 3;
        level.targetPrefab = Animals;
    })); } }

    /// <summary>The multiplayer level: a three-round battle on the target board.</summary>
    public static GameLevelManager BattleLevels { get { return Cached(ref battleLevels, () => Levels("BattleLevels", "Battle", 4, 1, 1, (level, i) =>
    {
        level.gameMode = ShootingGameMode.Battle;
        level.bulletLimit = 3;
        level.starScores = new[] { 1, 2, 3 };
        level.targetPrefab = Board;
    })); } }

    /// <summary>
    /// Levels are saved by group and level ID, so each manager's groups get their own IDs from
    /// firstGroup on; levelID counts on through a manager's groups.
    /// </summary>
    static GameLevelManager Levels(string name, string scene, int firstGroup, int groups, int perGroup, Action<GameLevel, int> set)
    {
        GameObject root = EngineHost.NewPrefab(name);
        GameLevel previous = null;
        for (int g = 0; g < groups; g++)
        {
            GameObject group = Obj("Group" + (g + 1), root.transform);
            group.AddComponent<GameLevelGroup>();
            for (int i = g * perGroup; i < (g + 1) * perGroup; i++)
            {
                GameLevel level = Obj("Level" + (i + 1), group.transform).AddComponent<GameLevel>();
                level.loadSceneName = scene;
                level.levelID = i;
                level.myGroupID = firstGroup + g;
                level.unlockPremise = previous;
                level.rewardCoin = 100 * (i + 1);
                level.rewardExp = 20 * (i + 1);
                set(level, i);
                previous = level;
            }
        }
        return root.AddComponent<GameLevelManager>();
    }

    /// <summary>A target board at the screen centre: rings 12 (centre) to 1 (edge, radius 300).</summary>
    public static GameObject Board { get { return Cached(ref board, () =>
    {
        GameObject root = EngineHost.NewPrefab("TargetBoard");
        Target("Board", root.transform, 960, 540, 300, ShootingTarget.OrganType.Body).isBoard = true;
        return root;
    }); } }

    /// <summary>Two animals, each a body with a head and a heart: a deer at (700, 500), a boar at (1300, 450).</summary>
    public static GameObject Animals { get { return Cached(ref animals, () =>
    {
        GameObject root = EngineHost.NewPrefab("Animals");
        foreach (var (animal, x, y) in new[] { ("Deer", 700, 500), ("Boar", 1300, 450) })
        {
            Transform body = Target(animal, root.transform, x, y, 120, ShootingTarget.OrganType.Body).transform;
            Target(animal + "Head", body, x + 90, y + 100, 40, ShootingTarget.OrganType.Head);
            Target(animal + "Heart", body, x - 20, y - 20, 25, ShootingTarget.OrganType.Heart);
            Target(animal + "Leg", body, x + 40, y - 110, 30, ShootingTarget.OrganType.Leg);
        }
        return root;
    }); } }

    static ShootingTarget Target(string name, Transform parent, float x, float y, float radius, ShootingTarget.OrganType organ)
    {
        ShootingTarget t = Obj(name, parent).AddComponent<ShootingTarget>();
        t.transform.position = new Vector3(x, y, 0);
        t.radius = radius;
        t.organTargetType = organ;
        return t;
    }

    /// <summary>Three guns (power 0, 15, 30; the first free).</summary>
    public static ShootingGun[] Guns { get { return Cached(ref guns, () => Items<ShootingGun>("Gun", new[] { 0, 500, 1500 }, (g, i) => g.power = Value("Power", 15 * i))); } }

    /// <summary>Three red dots (zoom 0, 20, 40, smaller dots; the first free).</summary>
    public static ShootingRedDot[] RedDots { get { return Cached(ref redDots, () => Items<ShootingRedDot>("RedDot", new[] { 0, 400, 1200 }, (r, i) =>
    {
        r.zoom = Value("Zoom", 20 * i);
        r.uSize = r.vSize = 0.1f - 0.02f * i;
    })); } }

    /// <summary>Three bullets (wind resistance 0, 30, 60; the first free).</summary>
    public static ShootingBullet[] Bullets { get { return Cached(ref bullets, () => Items<ShootingBullet>("Bullet", new[] { 0, 300, 1000 }, (b, i) => b.windResistance = Value("Wind resistance", 30 * i))); } }

    static T[] Items<T>(string prefix, int[] prices, Action<T, int> set) where T : ShootingItem
    {
        var items = new T[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            items[i] = Fill(EngineHost.NewPrefab(prefix + (i + 1)).AddComponent<T>());
            items[i].price = prices[i];
            set(items[i], i);
        }
        return items;
    }

    static ShootingPropertyValue Value(string name, float value)
    {
        return new ShootingPropertyValue { name = name, value = value, icon = new Sprite { name = name } };
    }

    static List<UI_ArsenalManagerUI.ItemData> ItemDatas(IEnumerable<ShootingItem> items)
    {
        return items.Select(x => new UI_ArsenalManagerUI.ItemData { itemPrefab = x.gameObject }).ToList();
    }

    /// <summary>The multiplayer ranks: Bronze 3 wins, Silver 4, Gold 5, then Master.</summary>
    public static BattleStageManager BattleStages { get { return Cached(ref battleStages, () =>
    {
        BattleStageManager m = EngineHost.NewPrefab("BattleStages").AddComponent<BattleStageManager>();
        m.stages = new[] { ("Bronze", 3), ("Silver", 4), ("Gold", 5), ("Master", 0) }
            .Select(s => new BattleStage.Stage { name = s.Item1, starCount = s.Item2, icon = new Sprite { name = s.Item1 } }).ToArray();
        return m;
    }); } }

    /// <summary>The Store tab: five coin packs bought with money, then the three boosters bought with gold.</summary>
    public static List<StoreItemData> StoreItems()
    {
        var items = new[] { 500, 1500, 4000, 7500, 15000 }.Select((coins, i) => new StoreItemData
        {
            buyType = StoreItemData.StoreItemBuyType.Money, productIndex = i, name = coins + " Coins", count = coins, icon = new Sprite { name = "Coins" + coins },
        }).ToList();
        foreach (var (type, price) in new[] { (ShootingGameBooster.BoosterType.ClearWind, 200), (ShootingGameBooster.BoosterType.MaxZoom, 300), (ShootingGameBooster.BoosterType.ScoreBouns, 500) })
            items.Add(new StoreItemData { buyType = StoreItemData.StoreItemBuyType.Coin, boosterType = type, price = price, priceString = price.ToString(), name = type.ToString(), count = 3, icon = new Sprite { name = type.ToString() } });
        return items;
    }

    public static Sprite[] Avatars { get { return avatars ?? (avatars = Sprites("Avatar", 10)); } }

    /// <summary>The twelve animals of the hunting list (MenuHandler.AllAnimals).</summary>
    public static Sprite[] AnimalSprites { get { return animalSprites ?? (animalSprites = new[] { "Deer", "Boar", "Wolf", "Bear", "Fox", "Rabbit", "Moose", "Duck", "Goose", "Elk", "Tiger", "Lion" }.Select(n => new Sprite { name = n }).ToArray()); } }

    public static Sprite[] StarSprites { get { return starSprites ?? (starSprites = Sprites("Stars", 3)); } }
}
