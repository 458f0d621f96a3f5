/*
 * Tests the game's scripts and PlayMaker actions on the scene MenuScene builds and on single
 * objects made on the spot. Each action is given an Fsm and run through OnEnter, plus OnUpdate for
 * every-frame ones, as the host would. Its UseVariable outputs and the events in Fsm.Events, in
 * the order sent, are then checked. The scene list, Resources, Screen and
 * PlayGamesPlatform.Instance are static and shared by all tests, so tests that read such state
 * back use ids of their own.
 */
using AndroidNative;
using AndroidNative.PlayMaker;
using GooglePlayGames;
using GooglePlayGames.PlayMaker;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using RENTANIX;
using SALGame;
using SALGame.PlayMakerActions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActionTests {
    /// <summary>
    /// Each call gets a fresh Fsm, so Events[0] is the one event this action sent. The assert
    /// requires the action to finish within OnEnter.
    /// </summary>
    static GameMapTableGet LoadMap(GameMapTable table, int index, bool random = false) {
        GameMapTableGet action = new GameMapTableGet {
            Fsm = new Fsm(),
            gameObject = new FsmGameObject { Value = table.gameObject },
            index = new FsmInt { Value = index },
            random = random,
            gameMap = new FsmGameObject { UseVariable = true },
            count = new FsmInt { UseVariable = true },
            successEvent = new FsmEvent("success"),
            failureEvent = new FsmEvent("failure")
        };
        action.OnEnter();
        Assert.True(action.Finished);
        return action;
    }

    [Fact]
    public void MapIsLoadedByIndexWithItsData() {
        // Index 1 is Desert, and count is the table's three maps.
        GameMapTableGet load = LoadMap(new MenuScene().table, 1);
        Assert.Equal("success", load.Fsm.Events[0].Name);
        Assert.Equal(3, load.count.Value);

        // This shares load.gameMap, so it reads the prefab just loaded.
        GameMapGet get = new GameMapGet {
            Fsm = load.Fsm,
            gameObject = load.gameMap,
            sceneName = new FsmString { UseVariable = true },
            mapImage = new FsmObject { UseVariable = true },
            marker = new FsmGameObject { UseVariable = true }
        };
        get.OnEnter();
        Assert.Equal("DesertGame", get.sceneName.Value);
        Assert.Equal("DesertImage", get.mapImage.Value.name);
        Assert.Equal("DesertMarker", get.marker.Value.name);
    }

    [Fact]
    public void MapIndexIsClampedOrRandomAndAMissingPrefabFails() {
        GameMapTable table = new MenuScene().table;
        // Out of range, the index is held inside 0 to 2: 7 gives Snow and -1 gives Forest.
        Assert.Equal("Snow", LoadMap(table, 7).gameMap.Value.name);
        Assert.Equal("Forest", LoadMap(table, -1).gameMap.Value.name);
        // With random set the index is not used. Twenty draws only check that each result is one
        // of the three maps.
        for (int i = 0; i < 20; i++) {
            Assert.Contains(LoadMap(table, 0, true).gameMap.Value.name, MenuScene.Maps);
        }

        // Lost is listed but never registered with Resources. So index 3 finds no prefab, gameMap
        // is null and failure is sent.
        table.mapPaths.Add("Lost");
        GameMapTableGet lost = LoadMap(table, 3);
        Assert.Null(lost.gameMap.Value);
        Assert.Equal("failure", lost.Fsm.Events[0].Name);
    }

    static GameObject Player(int playerNo, int score) {
        Marker marker = new GameObject("Player" + playerNo).AddComponent<Marker>();
        marker.playerNo = playerNo;
        marker.score = score;
        return marker.gameObject;
    }

    [Fact]
    public void ResultIsSortedByScoreWithWinnerAndRanks() {
        GameObject go = new GameObject("GameResult");
        GameResult result = go.AddComponent<GameResult>();
        Fsm fsm = go.AddComponent<PlayMakerFSM>().Fsm;
        // This player is added before Reset, and the count of three below shows Reset dropped it.
        result.AddPlayer(5, 500);
        new GameResultReset { Fsm = fsm, owner = new FsmOwnerDefault() }.OnEnter();
        GameObject second = Player(1, 50);
        // NoMarker has no Marker, so adding it changes nothing and three players remain.
        foreach (GameObject player in new[] { second, Player(2, 20), Player(3, 80), new GameObject("NoMarker") }) {
            new GameResultAddPlayer { Fsm = fsm, owner = new FsmOwnerDefault(), player = new FsmGameObject { Value = player } }.OnEnter();
        }
        Assert.Equal(3, result.players.Count);
        // Scores 50, 20 and 80 sort to 80, 50, 20.
        result.SortResultByScore();

        GameResultGetWinner winner = new GameResultGetWinner { Fsm = fsm, owner = new FsmOwnerDefault(), winner = new FsmGameObject { UseVariable = true }, playerNo = new FsmInt { UseVariable = true }, score = new FsmInt { UseVariable = true } };
        winner.OnEnter();
        Assert.Equal("Player3", winner.winner.Value.name);
        Assert.Equal(80, winner.score.Value);

        // Ranks count from 0, so rank 1 is second place: Player1 with 50.
        GameResultGetPlayerByRank rank = new GameResultGetPlayerByRank { Fsm = fsm, owner = new FsmOwnerDefault(), rank = new FsmInt { Value = 1 }, ranker = new FsmGameObject { UseVariable = true }, playerNo = new FsmInt { UseVariable = true }, score = new FsmInt { UseVariable = true } };
        rank.OnEnter();
        Assert.Same(second, rank.ranker.Value);
        Assert.Equal(1, rank.playerNo.Value);
        Assert.Equal(50, rank.score.Value);

        // Rank 3 is past the last index, 2. The outputs keep what rank 1 wrote, and the action
        // still finishes.
        rank.rank.Value = 3;
        rank.OnEnter();
        Assert.Same(second, rank.ranker.Value);
        Assert.Equal(50, rank.score.Value);
        Assert.True(rank.Finished);
    }

    [Theory]
    [InlineData(SetAchievement.ActionType.Unlock, 100)]
    [InlineData(SetAchievement.ActionType.Reveal, 0)]
    public void AchievementReportsItsProgress(SetAchievement.ActionType type, double progress) {
        // Each case uses its own id, since PlayGamesPlatform.Instance keeps progress across tests.
        string id = "achievement_" + type;
        SetAchievement action = new SetAchievement { Fsm = new Fsm(), achievementId = new FsmString { Value = id }, step = new FsmInt { Value = 5 }, actionType = type, isSuccessed = new FsmEvent("ok"), isFailed = new FsmEvent("failed") };
        action.OnEnter();
        // Unlock reports 100 and Reveal reports 0.
        Assert.Equal(progress, PlayGamesPlatform.Instance.progress[id]);
        Assert.Equal("ok", action.Fsm.Events[0].Name);
        Assert.True(action.Finished);

        // The platform refuses an empty id, so the second event is failed.
        action.achievementId.Value = "";
        action.OnEnter();
        Assert.Equal("failed", action.Fsm.Events[1].Name);
    }

    [Fact]
    public void AchievementIncrementAddsItsStepEachTime() {
        SetAchievement action = new SetAchievement { Fsm = new Fsm(), achievementId = new FsmString { Value = "achievement_steps" }, step = new FsmInt { Value = 5 }, actionType = SetAchievement.ActionType.Increment, isSuccessed = new FsmEvent("ok"), isFailed = new FsmEvent("failed") };
        action.OnEnter();
        action.OnEnter();
        // Two runs of step 5 add up to 10.
        Assert.Equal(10, PlayGamesPlatform.Instance.steps["achievement_steps"]);
        Assert.True(action.Finished);

        action.achievementId.Value = "";
        action.OnEnter();
        Assert.Equal(new[] { "ok", "ok", "failed" }, action.Fsm.Events.ConvertAll(e => e.Name));
    }

    [Fact]
    public void HideBannerHidesTheBannerWithThatId() {
        // Run before any GoogleAdManager is added, the action still finishes.
        HideBanner hide = new HideBanner { Fsm = new Fsm(), bannerId = new FsmInt { Value = 2 } };
        hide.OnEnter();
        Assert.True(hide.Finished);

        GoogleAdManager manager = new GameObject("Ads").AddComponent<GoogleAdManager>();
        GoogleAdBanner banner = new GoogleAdBanner { id = 2 };
        manager.banners.Add(banner);
        // No banner has id 5, so GetBanner gives null and banner 2 stays visible.
        hide.bannerId.Value = 5;
        hide.OnEnter();
        Assert.True(banner.visible);
        hide.bannerId.Value = 2;
        hide.OnEnter();
        Assert.False(banner.visible);
    }

    [Fact]
    public void GroupSizeStacksCellsSpacingAndPadding() {
        // 3 cells of 100, 2 gaps of 10 and 5 + 5 padding: 300 + 20 + 10 = 330.
        GetGroupSize action = new GetGroupSize { groupCount = new FsmInt { Value = 3 }, cellYSize = new FsmFloat { Value = 100 }, ySpacing = new FsmFloat { Value = 10 }, paddingT = new FsmFloat { Value = 5 }, paddingB = new FsmFloat { Value = 5 }, groupSize = new FsmFloat() };
        action.OnEnter();
        Assert.Equal(330f, action.groupSize.Value);
    }

    [Fact]
    public void ScreenRatioOnceOrEveryFrame() {
        Screen.width = 1920;
        Screen.height = 1080;
        // The ratio is height over width: 1080 / 1920 = 0.5625. No Fsm is needed.
        GetScreenSizeRatio once = new GetScreenSizeRatio { storeScreenSizeRatio = new FsmFloat() };
        once.OnEnter();
        Assert.Equal(0.5625f, once.storeScreenSizeRatio.Value);
        Assert.True(once.Finished);

        // With everyFrame the action stays unfinished, and OnUpdate takes the ratio again: 1080 /
        // 1080 = 1.
        GetScreenSizeRatio everyFrame = new GetScreenSizeRatio { storeScreenSizeRatio = new FsmFloat(), everyFrame = true };
        everyFrame.OnEnter();
        Assert.False(everyFrame.Finished);
        Screen.width = 1080;
        everyFrame.OnUpdate();
        Assert.Equal(1f, everyFrame.storeScreenSizeRatio.Value);
    }

    [Fact]
    public void Vector2IsZeroOnceOrEveryFrame() {
        // To Vector2's ==, 1e-6 counts as zero: its square, 1e-12, is under 1e-10.
        Vector2IsZero once = new Vector2IsZero { Fsm = new Fsm(), vector2Variable = new FsmVector2 { Value = new Vector2(1e-6f, 0) }, IsZero = new FsmEvent("zero"), IsNotZero = new FsmEvent("notZero") };
        once.OnEnter();
        Assert.Equal("zero", once.Fsm.Events[0].Name);
        Assert.True(once.Finished);

        // Finished is reset by hand, as Finish only ever sets it.
        once.everyFrame = true;
        once.Finished = false;
        once.vector2Variable.Value = new Vector2(0, 1);
        // (0, 1) sends notZero and, with everyFrame, leaves the action running. The OnUpdate on
        // zero then sends zero.
        once.OnEnter();
        Assert.False(once.Finished);
        once.vector2Variable.Value = Vector2.zero;
        once.OnUpdate();
        Assert.Equal(new[] { "zero", "notZero", "zero" }, once.Fsm.Events.ConvertAll(e => e.Name));
    }

    [Fact]
    public void AnimationEventReachesEveryFsm() {
        GameObject go = new GameObject("Animated");
        // One PlayMakerFSM is added by hand, yet two are expected. The other comes with the proxy,
        // since AddComponent first adds what RequireComponent asks for.
        go.AddComponent<PlayMakerAnimatorEventProxy>();
        go.AddComponent<PlayMakerFSM>();
        // The value "Hit" reaches the proxy's OnAnimationEvent, and each FSM records it as its
        // first event.
        go.SendMessage("OnAnimationEvent", "Hit");
        PlayMakerFSM[] fsms = go.GetComponents<PlayMakerFSM>();
        Assert.Equal(2, fsms.Length);
        Assert.All(fsms, fsm => Assert.Equal("Hit", fsm.Fsm.Events[0].Name));
    }

    [Fact]
    public void SoundPlaysItsIdAtItsVolumeDelayAndStartOnlyWithAnAudioController() {
        PlaySoundOnEvent sound = new GameObject("Sound").AddComponent<PlaySoundOnEvent>();
        sound.audioID = "Jump";
        // No AudioController is awake yet, so this call passes by not throwing.
        sound.Play();

        AudioController audio = new GameObject("Audio").AddComponent<AudioController>();
        sound.audioID = null;
        // A null id plays nothing, as the empty list shows.
        sound.Play();
        Assert.Empty(audio.played);
        sound.audioID = "Jump";
        sound.Play();
        // The defaults show here: volume 1, delay 0, start 0.
        Assert.Equal(new[] { "Jump volume 1 delay 0 start 0" }, audio.played);

        sound.volume = 0.5f;
        sound.delay = 2f;
        sound.startTime = 1f;
        // Instantiate copies the component's fields, so the clone plays with the id, volume 0.5,
        // delay 2 and start 1 set on the source.
        GameObject loaded = (GameObject)Object.Instantiate(sound.gameObject);
        loaded.GetComponent<PlaySoundOnEvent>().Play();
        Assert.Equal("Jump volume 0.5 delay 2 start 1", audio.played[1]);
    }

    [Fact]
    public void ScrollListSizesFadesAndColours() {
        ScrollContent content = new GameObject("Content").AddComponent<ScrollContent>();
        content.padding = new RectOffset(10, 10, 5, 5);
        content.elementCount = 3;
        content.elementSize = new Vector2(200, 100);
        content.elementSpacing = new Vector2(20, 0);
        content.Start();
        Vector2 size = content.GetComponent<RectTransform>().sizeDelta;
        // Each axis stacks all elements: width 10 + 10 + 3 * 200 + 2 * 20 = 660, height 5 + 5 + 3
        // * 100 + 2 * 0 = 310.
        Assert.Equal(660f, size.x);
        Assert.Equal(310f, size.y);

        ScrollElement[] elements = new ScrollElement[3];
        for (int i = 0; i < 3; i++) {
            elements[i] = new GameObject("Element" + i).AddComponent<ScrollElement>();
            elements[i].transform.parent = content.transform;
            elements[i].gameObject.SendMessage("Start");
        }
        elements[0].transform.position = new Vector3(2, 0, 0);
        elements[0].gameObject.SendMessage("Update");
        // An element 2 units off along x is expected at alpha 0.5.
        Assert.Equal(0.5f, elements[0].GetComponent<CanvasGroup>().alpha);
        elements[0].elementIndex = 1;
        elements[0].NextPosition();
        // NextPosition moves the index on by the element count: 1 + 3 = 4.
        Assert.Equal(4, elements[0].elementIndex);

        SelectPoint point = new GameObject("Dot").AddComponent<SelectPoint>();
        point.gameObject.AddComponent<Image>();
        point.element = elements[0];
        point.color1 = new Color(1, 1, 1, 1);
        point.color2 = new Color(0, 0, 0, 1);
        point.gameObject.SendMessage("Start");
        point.gameObject.SendMessage("Update");
        // Red 0.5 is halfway between color1's 1 and color2's 0, the same 0.5 as the element's
        // alpha above.
        Assert.Equal(0.5f, point.GetComponent<Image>().color.r);
    }

    [Replication]
    class Replicated {
        [Replication]
        public int field = 1;
    }

    [Fact]
    public void ReplicationMarksAClassAndAField() {
        // Replication must be accepted both on a class and on a field.
        Assert.True(System.Attribute.IsDefined(typeof(Replicated), typeof(Replication)));
        Assert.True(System.Attribute.IsDefined(typeof(Replicated).GetField("field"), typeof(Replication)));
    }
}
