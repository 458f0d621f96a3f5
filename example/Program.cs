// The host's part, as the game's scenes would play it: builds the menu scene, fills in what the
// Inspector and the assets would, sends Start and Update, clicks, then runs the game's actions as
// its FSMs would. Run twice, the second run starts on what the first saved.
using System;
using System.Reflection;
using HutongGames.PlayMaker;
using GooglePlayGames.PlayMaker;
using SALGame;
using SALGame.PlayMakerActions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds every object the example and the tests reach. AddComponent sends Awake at once, before
/// this constructor sets any field, so the wiring below is in place only from Start on.
/// </summary>
public class MenuScene {
    /// <summary>
    /// The array order is the map index: 0 Forest, 1 Desert, 2 Snow. The table's paths, the
    /// scroll's element count and the tests' expected names all follow it.
    /// </summary>
    public static readonly string[] Maps = { "Forest", "Desert", "Snow" };

    public GameSettings settings;
    public GameMapTable table;
    public ScrollRectSnap snap;
    public Text mapInfo;
    public Image leftArrow, rightArrow;
    public PlayerSelectButton[] seats = new PlayerSelectButton[4];
    public MapSelect mapSelect;
    public PlayButton playButton;

    public MenuScene() {
        // The asset's defaults, as the serializer fills the private field.
        settings = ScriptableObject.CreateInstance<GameSettings>();
        GameSettings.Default defaults = new GameSettings.Default {
            selectMapIndex = 0,
            players = new[] { GameSettings.PlayerSetting.Human, GameSettings.PlayerSetting.Com, GameSettings.PlayerSetting.None, GameSettings.PlayerSetting.None }
        };
        // defaultValue is private, so it is written by reflection. Were the field renamed,
        // GetField would give null and SetValue would throw NullReferenceException.
        typeof(GameSettings).GetField("defaultValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, defaults);

        table = new GameObject("GameMapTable").AddComponent<GameMapTable>();
        table.resourcePath = "Maps";
        // The table keeps only each map's name, while its prefab is registered at "Maps/" + name,
        // matching resourcePath "Maps". A name with no such entry finds nothing, as the tests'
        // "Lost" map shows.
        foreach (string map in Maps) {
            table.mapPaths.Add(map);
            GameMapData data = new GameObject(map).AddComponent<GameMapData>();
            data.sceneName = map + "Game";
            data.mapImage = new Sprite { name = map + "Image" };
            data.marker = new GameObject(map + "Marker");
            Resources.Add("Maps/" + map, data.gameObject);
        }

        ScrollContent content = new GameObject("Content").AddComponent<ScrollContent>();
        content.padding = new RectOffset(20, 20, 0, 0);
        content.elementCount = Maps.Length;
        // One item step for ScrollRectSnap is 400 + 40 = 440, so map i sits at anchoredPosition.x
        // = -440 * i. An x of -500 gives 500 / 440 ≈ 1.14, rounded to 1, Desert.
        content.elementSize = new Vector2(400, 300);
        content.elementSpacing = new Vector2(40, 0);
        snap = new GameObject("Scroll").AddComponent<ScrollRectSnap>();
        snap.scrollContent = content;

        mapInfo = new GameObject("MapInfo").AddComponent<Text>();
        leftArrow = new GameObject("LeftArrow").AddComponent<Image>();
        rightArrow = new GameObject("RightArrow").AddComponent<Image>();

        mapSelect = new GameObject("MapSelect").AddComponent<MapSelect>();
        mapSelect.gameSettings = settings;
        mapSelect.GameMapTable = table;
        mapSelect.MapInfoText = mapInfo;
        mapSelect.ScrollRectSnap = snap;
        mapSelect.LScrollIcon = leftArrow.gameObject;
        mapSelect.RScrollIcon = rightArrow.gameObject;
        mapSelect.players = seats;
        for (int i = 0; i < seats.Length; i++) {
            seats[i] = new GameObject("Seat" + i).AddComponent<PlayerSelectButton>();
            seats[i].frameImage = new GameObject("Frame").AddComponent<Image>();
            seats[i].InfoImage = new GameObject("Icon").AddComponent<Image>();
            seats[i].InfoText = new GameObject("Label").AddComponent<Image>();
            // Blank placeholder sprites, one a slot.
            object sprites = seats[i].Setting;
            foreach (FieldInfo slot in sprites.GetType().GetFields()) {
                slot.SetValue(sprites, new Sprite { name = slot.Name });
            }
            seats[i].Setting = (PlayerSelectButton.SpriteInfo)sprites;
        }

        // The Button and the DiceIcon child with its Animator exist before PlayButton is added, so
        // they are there when its Awake runs.
        GameObject play = new GameObject("PlayButton");
        play.AddComponent<Button>();
        GameObject dice = new GameObject("DiceIcon");
        dice.AddComponent<Animator>();
        dice.transform.parent = play.transform;
        // Unity's Instantiate clones any Object and copies the whole hierarchy with its transform
        // values. This one casts to GameObject, so any other Object throws InvalidCastException.
        // It copies only this object's own components, each by a shallow MemberwiseClone, under a
        // new RectTransform with no children.
        playButton = play.AddComponent<PlayButton>();
        playButton.mapSelect = mapSelect;
    }

    /// <summary>
    /// Start for every script of the scene, as the engine sends it before the first frame.
    /// </summary>
    public void Start() {
        foreach (MonoBehaviour behaviour in new MonoBehaviour[] { snap.scrollContent, mapSelect, seats[0], seats[1], seats[2], seats[3], playButton }) {
            behaviour.gameObject.SendMessage("Start");
        }
        // This runs once more after every Start, so the play button is judged on the seats as
        // their Start left them.
        playButton.UpdateState();
    }

    /// <summary>
    /// The map line, the four seats and the play button, as the screen shows them.
    /// </summary>
    public string Status() {
        return mapInfo.text + "; seats " + string.Join(", ", Array.ConvertAll(seats, seat => seat.Type.ToString())) + "; play " + (Playable() ? "on" : "off");
    }

    public bool Playable() {
        return playButton.GetComponent<Button>().interactable;
    }
}

public static class Program {
    public static void Main() {
        MenuScene menu = new MenuScene();
        menu.Start();
        Console.WriteLine("Menu: " + menu.Status());

        // Seat 2 is None in the defaults (Human, Com, None, None). UpdateState follows so the play
        // button reflects the change before the status is printed.
        menu.seats[2].Click();
        menu.playButton.UpdateState();
        // The save comes after Update, so it sees the state that frame left.
        // settings.selectMapIndex, read below, is what the game part loads.
        menu.mapSelect.NextMapSelect();
        menu.mapSelect.gameObject.SendMessage("Update");
        menu.mapSelect.SaveGameSetting();
        Console.WriteLine("Saved: " + menu.Status());

        // The game scene's FSM: the chosen map, then its data.
        Fsm fsm = new GameObject("GameFsm").AddComponent<PlayMakerFSM>().Fsm;
        // AddComponent runs PlayMakerFSM's Awake, which creates the Fsm with its owner, so Fsm is
        // already set when read above.
        GameMapTableGet tableGet = new GameMapTableGet {
            Fsm = fsm,
            gameObject = new FsmGameObject { Value = menu.table.gameObject },
            index = new FsmInt { Value = menu.settings.selectMapIndex },
            gameMap = new FsmGameObject { UseVariable = true },
            count = new FsmInt { UseVariable = true },
            successEvent = new FsmEvent("MapLoaded"),
            failureEvent = new FsmEvent("MapMissing")
        };
        // Actions here run once through OnEnter. Their events land in fsm.Events in order, so
        // Events[0] below is MapLoaded or MapMissing.
        tableGet.OnEnter();
        // Its input is the same FsmGameObject that GameMapTableGet wrote, so the found map flows
        // on as a shared FSM variable would.
        GameMapGet mapGet = new GameMapGet {
            Fsm = fsm,
            gameObject = tableGet.gameMap,
            sceneName = new FsmString { UseVariable = true },
            mapImage = new FsmObject { UseVariable = true },
            marker = new FsmGameObject { UseVariable = true }
        };
        mapGet.OnEnter();
        Console.WriteLine("Map: " + fsm.Events[0].Name + " " + tableGet.gameMap.Value.name + " of " + tableGet.count.Value + ", scene " + mapGet.sceneName.Value);

        // The result: one Marker a seat in play, each with its score.
        GameObject resultGo = new GameObject("GameResult");
        resultGo.AddComponent<GameResult>();
        Fsm resultFsm = resultGo.AddComponent<PlayMakerFSM>().Fsm;
        // A new FsmOwnerDefault has OwnerOption UseOwner, the enum's first value, so the target is
        // resultFsm.GameObject, GameResult's object.
        new GameResultReset { Fsm = resultFsm, owner = new FsmOwnerDefault() }.OnEnter();
        // Seats set to None are skipped. Scores drop by 25 a seat (100, 75, 50, 25), so the lowest
        // occupied seat wins.
        for (int i = 0; i < menu.seats.Length; i++) {
            if (menu.seats[i].Type == PlayerSelectButton.PlayerType.None) {
                continue;
            }
            Marker marker = new GameObject("Player" + (i + 1)).AddComponent<Marker>();
            marker.playerNo = i + 1;
            marker.score = 100 - 25 * i;
            new GameResultAddPlayer { Fsm = resultFsm, owner = new FsmOwnerDefault(), player = new FsmGameObject { Value = marker.gameObject } }.OnEnter();
        }
        resultGo.GetComponent<GameResult>().SortResultByScore();
        GameResultGetWinner winner = new GameResultGetWinner {
            Fsm = resultFsm,
            owner = new FsmOwnerDefault(),
            winner = new FsmGameObject { UseVariable = true },
            playerNo = new FsmInt { UseVariable = true },
            score = new FsmInt { UseVariable = true }
        };
        winner.OnEnter();
        Console.WriteLine("Winner: " + winner.winner.Value.name + ", player " + winner.playerNo.Value + ", score " + winner.score.Value);

        SetAchievement achievement = new SetAchievement {
            Fsm = resultFsm,
            achievementId = new FsmString { Value = "first_win" },
            actionType = SetAchievement.ActionType.Unlock,
            isSuccessed = new FsmEvent("AchievementDone"),
            isFailed = new FsmEvent("AchievementFailed")
        };
        achievement.OnEnter();
        // The newest event is this action's answer. PlayGamesPlatform answers true for any
        // non-empty id such as "first_win".
        Console.WriteLine("Achievement: " + resultFsm.Events[resultFsm.Events.Count - 1].Name);

        // Back in the menu: the review request counts the games played.
        MainMenuManager mainMenu = new GameObject("MainMenu").AddComponent<MainMenuManager>();
        mainMenu.reviewMenuPrefab = new GameObject("ReviewMenu");
        // Instantiate names the copy "ReviewMenu(Clone)", and Find matches only an active object
        // of that name. review_count comes from PlayerPrefs, saved at process exit, so a second
        // run continues the first run's count.
        mainMenu.ShowReviewBox();
        Console.WriteLine("Review box: " + (GameObject.Find("ReviewMenu(Clone)") != null ? "shown" : "not shown") + " (games counted " + PlayerPrefs.GetInt("review_count") + ")");
    }
}
