/*
 * Stands in for the engine under the menu scripts: the constructor builds two object trees, one
 * for the level-choice screen and one for the shop, and wires every component field by hand as the
 * scenes would. Frame advances the engine by one fixed step. Run splits a typed command into a
 * word and integer arguments, changes the matching state or calls a handler, runs a frame and
 * prints what the objects now hold. The Print methods only read state: active flags, texts,
 * colours and sprites. State is also shared through static fields such as FadeController.isClose,
 * GameParametrs.DIFFICULT and the interface_controller life counters, and through PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the menu scripts: builds the level-choice and shop screens as their
/// scenes would, runs frames, and carries out the commands a player's taps stand for.
/// </summary>
public class MenuExample
{
    /// <summary>
    /// Sets the grid's cell height and turns a level number into a scroll offset in Run; level 3
    /// gives an anchored y of 3 * 400 = 1200.
    /// </summary>
    const float cellHeight = 400f;
    /// <summary>
    /// Indexed by GameParametrs.DIFFICULT + 1, so -1 (unreal) maps to index 0 and 2 (easy) maps to
    /// index 3.
    /// </summary>
    static readonly string[] difficulties = { "unreal", "hard", "normal", "easy" };

    readonly ChooseLevelController chooseLevel;
    readonly ChooseSceneController chooseScene;
    readonly DifficultMenu difficultMenu;
    readonly ScrollSnap scrollSnap;
    readonly ScrollControllerByFPS scrollByFps;
    readonly RewardIcoController rewardIco;
    public readonly RewardPanelController rewardPanel;

    readonly MagazinePanelController tabs;
    /// <summary>
    /// Keyed by the word the "menu" command takes: win, lose or pause.
    /// </summary>
    readonly Dictionary<string, GameObject> menus = new Dictionary<string, GameObject>();
    public readonly TreeElement element;
    readonly SubMagazineBonusButton ability;
    readonly MagazineItemDescription info;

    public MenuExample()
    {
        // Root of the level-choice screen. Each Add call hangs a new child object under it.
        Transform levelScreen = new GameObject().transform;
        Add<fps_Controller>(levelScreen);
        Add<GPSManager>(levelScreen);
        FadeController fade = Add<FadeController>(levelScreen);
        fade.fadeAnimator = fade.gameObject.AddComponent<Animator>();
        chooseScene = Add<ChooseSceneController>(levelScreen);
        chooseScene.fade = fade;
        chooseScene.playAnimator = Add<Animator>(levelScreen);
        chooseScene.loadAnimator = Add<Animator>(levelScreen);
        // Both animators start with "show" set to true. PrintLevels reports a button as shown only
        // while its "show" flag is false.
        chooseScene.playAnimator.SetBool("show", true);
        chooseScene.loadAnimator.SetBool("show", true);

        difficultMenu = Add<DifficultMenu>(levelScreen);
        Transform buttons = difficultMenu.transform;
        // The second argument is the starting active state. Plain easy, normal and hard start
        // shown, plain unreal starts hidden, every "_ch" image starts hidden and unreal_lock
        // starts shown, so PrintLevels first reports unreal as locked.
        difficultMenu.easy = Button(buttons, true);
        difficultMenu.norm = Button(buttons, true);
        difficultMenu.hard = Button(buttons, true);
        difficultMenu.unreal = Button(buttons, false);
        difficultMenu.easy_ch = Button(buttons, false);
        difficultMenu.norm_ch = Button(buttons, false);
        difficultMenu.hard_ch = Button(buttons, false);
        difficultMenu.unreal_ch = Button(buttons, false);
        difficultMenu.unreal_lock = Button(buttons, true);

        scrollSnap = Add<ScrollSnap>(levelScreen);
        scrollByFps = scrollSnap.gameObject.AddComponent<ScrollControllerByFPS>();
        GameObject grid = Make(scrollSnap.transform);
        // Each cell is 300 by cellHeight, which matches the offsets Run computes.
        grid.AddComponent<GridLayoutGroup>().cellSize = new Vector2(300f, cellHeight);
        chooseLevel = grid.AddComponent<ChooseLevelController>();
        chooseLevel.playAnimator = chooseScene.playAnimator;
        chooseLevel.loadAnimator = chooseScene.loadAnimator;
        chooseLevel.difficultMenu = difficultMenu;
        chooseLevel.scrollerLevels = scrollSnap;
        chooseLevel.specialTitle = Make(levelScreen);
        chooseLevel.levels = new List<RectTransform>();
        scrollSnap.levels = new List<ChooseSceneLevelController>();
        // The bound is inclusive, so MAXLEVELID + 1 cards are made. Each card's index in both
        // lists equals its idLevel, which ScrollSnap.SetVisibleLevels relies on because it
        // compares list positions with the centred id.
        for (int id = 0; id <= ChooseLevelController.MAXLEVELID; id++)
        {
            ChooseSceneLevelController card = Card(grid.transform, id);
            chooseLevel.levels.Add((RectTransform)card.transform);
            scrollSnap.levels.Add(card);
        }

        rewardPanel = Add<RewardPanelController>(levelScreen);
        // Starts hidden. PrintReward reports it through its active flag.
        rewardPanel.gameObject.SetActive(false);
        rewardIco = Add<RewardIcoController>(levelScreen);
        rewardIco.fillImage = Add<Image>(rewardIco.transform);
        rewardIco.rewardPanel = rewardPanel;

        // The shop screen has its own root and its own fps_Controller.
        Transform shopScreen = new GameObject().transform;
        Add<fps_Controller>(shopScreen);
        Add<MagazineController>(shopScreen);
        tabs = Add<MagazinePanelController>(shopScreen);
        // Three tabs. Tab 0 gets the sub-shop with the tree element and tab 2 gets the bonus
        // ability button. Tab 1 stays empty.
        tabs.magazines = new List<GameObject> { Make(tabs.transform), Make(tabs.transform), Make(tabs.transform) };
        tabs.Switch(tabs.magazines[0]);
        menus["win"] = Add<WinGameMenu>(shopScreen).gameObject;
        menus["lose"] = Add<LoseGameMenu>(shopScreen).gameObject;
        menus["pause"] = Add<game_menu_interface>(shopScreen).gameObject;
        // Deactivating the menus here calls their OnDisable, so WinGameMenu.IsShow and
        // LoseGameMenu.IsShow stay false until a "menu … on" command.
        foreach (GameObject menu in menus.Values)
        {
            menu.SetActive(false);
        }

        SubMagazineController magazine = Add<SubMagazineController>(tabs.magazines[0].transform);
        element = Add<TreeElement>(magazine.transform);
        element.magazine = magazine;
        element.buyButton = BuyButton(element.transform);
        magazine.magazineElement = new List<TreeElement> { element };
        ability = Add<SubMagazineBonusButton>(tabs.magazines[2].transform);
        ability.buyButton = BuyButton(ability.transform);
        info = InfoPanel(shopScreen);
        info.magazineTower = magazine;
        info.ability = ability;
        // Links the element to the info panel, so TreeElement.OnClick activates this panel and
        // fills it.
        element.description = info;
    }

    static GameObject Make(Transform parent)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.parent = parent;
        return gameObject;
    }

    /// <summary>
    /// Every call makes a separate child object, so two components share an object only when
    /// AddComponent is called directly, as for the animators and the scroll controller.
    /// </summary>
    static T Add<T>(Transform parent) where T : Component, new()
    {
        return Make(parent).AddComponent<T>();
    }

    static Image Button(Transform parent, bool shown)
    {
        Image image = Add<Image>(parent);
        image.gameObject.SetActive(shown);
        return image;
    }

    /// <summary>
    /// The confirm face starts hidden, the same state BuyButton.ResetState restores, so State
    /// reports "idle" until something activates it.
    /// </summary>
    static BuyButton BuyButton(Transform parent)
    {
        BuyButton button = Add<BuyButton>(parent);
        button.buyObject = Make(button.transform);
        button.confirmObject = Make(button.transform);
        button.confirmObject.SetActive(false);
        return button;
    }

    static ChooseSceneLevelController Card(Transform grid, int id)
    {
        GameObject cardObject = Make(grid);
        cardObject.AddComponent<Animator>();
        ChooseSceneLevelController card = cardObject.AddComponent<ChooseSceneLevelController>();
        Transform root = card.transform;
        card.idLevel = id;
        card.bgImage = Add<Image>(root);
        card.sObjImage = Add<Image>(root);
        card.shadowImage = Add<Image>(root);
        card.chooseImage = Add<Image>(root);
        card.unChooseImage = Add<Image>(root);
        card.levelNumText = Add<TextMeshProUGUI>(root);
        card.levelTitleText = Add<TextMeshProUGUI>(root);
        // The score text and its title share a parent. PrintLevels checks that parent's active
        // flag to decide whether a score is shown; the lives group below works the same way.
        Transform score = Make(root).transform;
        card.levelScoreText = Add<TextMeshProUGUI>(score);
        card.levelScoreTitleText = Add<TextMeshProUGUI>(score);
        Transform lives = Make(root).transform;
        card.liveImage = Add<Image>(lives);
        card.liveText = Add<TextMeshProUGUI>(lives);
        Transform medals = Make(root).transform;
        card.bronzeDiffImage = Add<Image>(medals);
        card.silverDiffImage = Add<Image>(medals);
        card.goldDiffImage = Add<Image>(medals);
        card.brillDiffImage = Add<Image>(medals);
        // Medals start grey. PrintLevels counts a medal as earned only when its colour equals
        // white. The parent itself has no Image, so just the four medals are tinted.
        foreach (Image medal in medals.GetComponentsInChildren<Image>(true))
        {
            medal.color = new Color(0.3f, 0.3f, 0.3f);
        }
        Transform rank = Make(root).transform;
        card.rankImage = Add<Image>(rank);
        card.rankText = Add<TextMeshProUGUI>(rank);
        // Starts inactive. PrintLevels prints a card as locked only while this object is active.
        card.lockGameObject = Make(root);
        card.lockImage = card.lockGameObject.AddComponent<Image>();
        card.lockGameObject.SetActive(false);
        return card;
    }

    static MagazineItemDescription InfoPanel(Transform shopScreen)
    {
        MagazineItemDescription info = Add<MagazineItemDescription>(shopScreen);
        Transform panel = Make(info.transform).transform;
        // MagazineInfoPanelController.Init localises every Localization under this panel,
        // including those on inactive objects.
        panel.gameObject.AddComponent<MagazineInfoPanelController>();
        info.panelInfoTransform = panel;
        // The two description texts become children 0 and 1 of the panel, so the type containers
        // start at child 2.
        info.descriptionText = Add<Text>(panel);
        info.descriptionLocalText = Add<Text>(panel);
        info.descriptionLocalText.gameObject.AddComponent<Localization>();
        // Makes 17 containers for types 0 to 16, as children 2 to 18. Label and PrintInfo both use
        // type + 2, so type 5 lives in child 7.
        for (int type = 0; type <= 16; type++)
        {
            Make(panel);
        }
        // Puts a localised caption in the type's container and gives it one child Text for the
        // value. PrintInfo prints the caption, then the first child's text.
        Text Label(int type, string key)
        {
            Text label = Add<Text>(panel.GetChild(type + 2));
            label.gameObject.AddComponent<Localization>().key = key;
            Add<Text>(label.transform);
            return label;
        }
        info.type_0_damageText = Label(0, "damage");
        info.type_0_asText = Label(0, "attack_speed");
        info.type_1_levelText = Label(1, "level");
        info.type_1_xpText = Label(1, "xp");
        info.type_2_damageText = Label(2, "damage");
        info.type_2_asText = Label(2, "attack_speed");
        info.type_3_damageText = Label(3, "damage");
        info.type_3_radiusText = Label(3, "radius");
        info.type_3_timeReactionText = Label(3, "reaction");
        info.type_4_damageText = Label(4, "damage");
        info.type_5_damageText = Label(5, "damage");
        info.type_5_radiusText = Label(5, "radius");
        info.type_5_timeReactionText = Label(5, "reaction");
        info.type_6_damageText = Label(6, "damage");
        info.type_6_numText = Label(6, "num");
        info.type_7_damageText = Label(7, "damage");
        info.type_7_radiusText = Label(7, "radius");
        info.type_7_timeReactionText = Label(7, "reaction");
        info.type_8_damageText = Label(8, "damage");
        info.type_9_damageText = Label(9, "damage");
        info.type_9_radiusText = Label(9, "radius");
        info.type_9_timeReactionText = Label(9, "reaction");
        info.type_10_damageText = Label(10, "damage");
        info.type_10_numText = Label(10, "num");
        // Types 11 to 13 get a bare text with no key and no value child. Types 12 and 14 get
        // nothing, so PrintInfo prints no lines for them.
        info.type_11_descText = Add<Text>(panel.GetChild(13));
        info.type_12_descText = Add<Text>(panel.GetChild(14));
        info.type_13_descText = Add<Text>(panel.GetChild(15));
        info.type_bs_damageText = Label(15, "damage");
        info.type_bs_asText = Label(15, "attack_speed");
        info.type_bs_ch_damageText = Label(16, "damage");
        info.type_bs_ch_asText = Label(16, "attack_speed");

        info.needXpText = Add<Text>(info.transform);
        NeedXPcontroller needXp = info.needXpText.gameObject.AddComponent<NeedXPcontroller>();
        needXp.xpAnimator = info.needXpText.gameObject.AddComponent<Animator>();
        // The animator starts disabled. PrintInfo reports it as on or off.
        needXp.xpAnimator.enabled = false;
        needXp.xpSpriteText = Add<Text>(info.needXpText.transform);
        needXp.normalColor = Color.white;
        // PrintInfo reports the XP text as "tinted" only when its colour equals this value
        // exactly.
        needXp.activeColor = new Color(1f, 0.2f, 0.2f);
        info.needXpText.gameObject.SetActive(false);

        info.towerParametrs = Add<LoadTowerParametrs>(shopScreen);
        info.skillParametrs = Add<LoadSkillsParametrs>(shopScreen);
        // The panel stays hidden until TreeElement.OnClick shows it; the "close" command hides it
        // again.
        info.gameObject.SetActive(false);
        return info;
    }

    public void Frame()
    {
        // Every frame is a fixed sixtieth of a second, so N frames advance time by N / 60 seconds.
        Engine.Step(1f / 60f);
    }

    /// <summary>
    /// Carries out one command, runs a frame and prints what the screen now shows.
    /// </summary>
    public void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces don't count as words. Any argument that is
        // not an integer becomes -1, which the >= 0 guards below reject; "tab x" fails the tab
        // guard and prints usage.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int[] numbers = words.Skip(1).Select(word => int.TryParse(word, out int number) ? number : -1).ToArray();
        // Read before the command runs. A fade starting in between turns isClose from true to
        // false, and that change is what the scene report detects.
        bool switching = FadeController.isClose;
        // The switch key is the word plus the argument count. "finish 20 15 3" gives "finish/3".
        // An empty line gives a null word, which concatenates as "/0" and falls to usage. "menu
        // win on" counts two arguments, both -1, so it matches "menu/2".
        switch (words.FirstOrDefault() + "/" + numbers.Length)
        {
            case "level/1" when numbers[0] >= 0 && numbers[0] <= ChooseLevelController.MAXLEVELID:
                // Moves the grid to the chosen level's offset, e.g. level 2 gives y = 800. The
                // scroll controller is called before the frame that reacts to it.
                chooseLevel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, numbers[0] * cellHeight);
                scrollByFps.Call();
                Frame();
                PrintLevels();
                break;
            case "easy/0":
            case "normal/0":
            case "hard/0":
            case "unreal/0":
                Action press = words[0] == "easy" ? difficultMenu.onEasyPress : words[0] == "normal" ? difficultMenu.onNormPress : words[0] == "hard" ? difficultMenu.onHardPress : difficultMenu.onUnrealPress;
                press();
                Frame();
                // Prints the in-memory difficulty next to the value saved under
                // PrefManager.Difficult.
                Console.WriteLine("difficulty " + difficulties[GameParametrs.DIFFICULT + 1] + ", saved " + PlayerPrefs.GetInt(PrefManager.Difficult));
                break;
            case "play/0":
            case "resume/0":
            case "back/0":
            case "escape/0":
                if (words[0] == "escape")
                {
                    // The key press needs its own frame to be handled, so "escape" runs two frames
                    // and the tap commands run one.
                    Input.PressKey(KeyCode.Escape);
                    Frame();
                }
                else
                {
                    Action tap = words[0] == "play" ? chooseScene.Play : words[0] == "resume" ? chooseScene.Load : chooseScene.Back;
                    tap();
                }
                Frame();
                // A scene is reported only if no fade was running before the command and one is
                // running now.
                switching = switching && !FadeController.isClose;
                Console.WriteLine(switching ? "scene " + SceneManager.shownScene : "nothing happened");
                break;
            case "achievements/0":
                chooseScene.ShowAchievement();
                Frame();
                break;
            case "leaderboards/0":
                chooseScene.ShowLeaderboards();
                Frame();
                break;
            case "atom/0":
                GPSManager.OpenAtom();
                Frame();
                break;
            case "tower/1":
                GPSManager.TowerMagazine(numbers[0]);
                Frame();
                break;
            case "finish/3":
                // Loads the life counters that the achievement and score calls then read.
                interface_controller.startLife = numbers[0];
                interface_controller.life = numbers[1];
                interface_controller.earnLifeByBonus = numbers[2];
                GPSManager.UnlockAchivements();
                GPSManager.ReportScores();
                Frame();
                break;
            // Requires a type from 0 to 16, the range of the containers built in InfoPanel, and no
            // negative or unparsed argument.
            case "item/6" when numbers[0] >= 0 && numbers[0] <= 16 && numbers.All(number => number >= 0):
                info.typeDescription = numbers[0];
                // The tower id goes to both the panel and the element.
                info.towerId = element.idTower = numbers[1];
                element.idBonus = numbers[2];
                element.expirience = numbers[3];
                element.attackSpeedBonus = numbers[4];
                element.damageBonus = numbers[5];
                // The description key is "item_" plus the type, e.g. "item_4".
                info.descriptionLocalText.GetComponent<Localization>().key = "item_" + numbers[0];
                // OnClick makes the element the panel's updater, activates the panel and asks it
                // to fill its texts.
                element.OnClick();
                Frame();
                PrintInfo();
                break;
            case "close/0":
                info.gameObject.SetActive(false);
                Frame();
                // After closing, both buy buttons should show whether they are still waiting for
                // confirmation.
                Console.WriteLine("buy buttons: element " + State(element.buyButton) + ", ability " + State(ability.buyButton));
                break;
            case "tab/1" when numbers[0] >= 0 && numbers[0] < tabs.magazines.Count:
                tabs.Switch(tabs.magazines[numbers[0]]);
                Frame();
                PrintTabs();
                break;
            case "bonustab/1" when numbers[0] >= 0 && numbers[0] < tabs.magazines.Count:
                tabs.EnableBonusGameMagazine(tabs.magazines[numbers[0]]);
                Frame();
                PrintTabs();
                break;
            // The "menu" command uses the word arguments, since their number values are only -1
            // placeholders.
            case "menu/2" when menus.ContainsKey(words[1]) && (words[2] == "on" || words[2] == "off"):
                menus[words[1]].SetActive(words[2] == "on");
                Frame();
                PrintTabs();
                break;
            case "reward/0":
                rewardIco.gameObject.SetActive(true);
                Frame();
                PrintReward();
                break;
            // "frames 0" runs no frame and only prints the reward state.
            case "frames/1" when numbers[0] >= 0:
                for (int i = 0; i < numbers[0]; i++)
                {
                    Frame();
                }
                PrintReward();
                break;
            default:
                Console.WriteLine("usage: level N | easy | normal | hard | unreal | play | resume | back | escape | achievements | leaderboards | atom | tower N | finish START LIFE EARNED | item TYPE TOWER ID PRICE SPEED DAMAGE | close | tab N | bonustab N | menu win|lose|pause on|off | reward | frames N");
                // Returns early, so unknown commands don't print the frame-rate line.
                return;
        }
        // fps_Controller raises or lowers this value, so each recognised command shows the rate
        // that resulted.
        Console.WriteLine("fps " + Application.targetFrameRate);
    }

    public void PrintLevels()
    {
        // The lock image wins over the chosen image. "unlocked" means neither is active.
        string unreal = difficultMenu.unreal_lock.gameObject.activeSelf ? "locked" : difficultMenu.unreal_ch.gameObject.activeSelf ? "chosen" : "unlocked";
        Console.WriteLine("play " + Shown(!chooseScene.playAnimator.GetBool("show")) + ", resume " + Shown(!chooseScene.loadAnimator.GetBool("show"))
            + ", unreal " + unreal + ", difficulty " + difficulties[GameParametrs.DIFFICULT + 1]);
        // Cards whose background image is disabled are skipped.
        foreach (ChooseSceneLevelController card in scrollSnap.levels.Where(card => card.bgImage.enabled))
        {
            if (card.lockGameObject.activeSelf)
            {
                Console.WriteLine("card " + card.idLevel + ": locked");
                continue;
            }
            string score = card.levelScoreText.transform.parent.gameObject.activeSelf ? "score " + card.levelScoreText.text : "no score";
            string lives = card.liveText.transform.parent.gameObject.activeSelf ? "lives " + card.liveText.text : "no lives";
            Image[] medals = { card.bronzeDiffImage, card.silverDiffImage, card.goldDiffImage, card.brillDiffImage };
            string[] names = { "bronze", "silver", "gold", "brill" };
            // Earned medals are listed in order bronze, silver, gold, brill; with none earned the
            // line says "none".
            string marked = string.Join(" ", names.Where((name, i) => medals[i].color.Equals(Color.white)));
            // A missing sprite prints as an empty name rather than throwing.
            Console.WriteLine("card " + card.idLevel + ": number " + card.levelNumText.text + ", open, " + score + ", " + lives
                + ", medals " + (marked == "" ? "none" : marked) + ", sprites " + card.bgImage.sprite?.name + " " + card.sObjImage.sprite?.name + " " + card.shadowImage.sprite?.name);
        }
    }

    void PrintInfo()
    {
        Console.WriteLine("description: " + info.descriptionText.text);
        // Uses the same +2 offset as InfoPanel to find the current type's container.
        Transform typePanel = info.panelInfoTransform.GetChild(info.typeDescription + 2);
        for (int i = 0; i < typePanel.childCount; i++)
        {
            Transform label = typePanel.GetChild(i);
            // Captions without a value child print alone. Line breaks inside a value become
            // spaces, so each caption stays on one output line.
            string value = label.childCount > 0 ? ": " + label.GetChild(0).GetComponent<Text>().text.Replace("\n", " ") : "";
            Console.WriteLine(label.GetComponent<Text>().text + value);
        }
        NeedXPcontroller needXp = info.needXpText.GetComponent<NeedXPcontroller>();
        Console.WriteLine("need XP " + (info.needXpText.gameObject.activeSelf ? "shown " + needXp.xpSpriteText.text : "hidden")
            + ", text " + (needXp.xpSpriteText.color.Equals(needXp.activeColor) ? "tinted" : "normal") + ", animator " + (needXp.xpAnimator.enabled ? "on" : "off"));
    }

    void PrintTabs()
    {
        // Lists every active tab index, so a state with two tabs active is printed as it is.
        IEnumerable<int> shown = Enumerable.Range(0, tabs.magazines.Count).Where(i => tabs.magazines[i].activeSelf);
        Console.WriteLine("tab shown: " + (shown.Any() ? string.Join(" ", shown) : "none"));
    }

    void PrintReward()
    {
        Console.WriteLine("reward icon " + Shown(rewardIco.gameObject.activeSelf) + ", fill " + rewardIco.fillImage.fillAmount + ", panel " + Shown(rewardPanel.gameObject.activeSelf));
    }

    static string Shown(bool shown)
    {
        return shown ? "shown" : "hidden";
    }

    static string State(BuyButton button)
    {
        return button.confirmObject.activeSelf ? "waiting for confirmation" : "idle";
    }
}
