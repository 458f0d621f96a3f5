/*
 * xUnit tests that drive the menu objects directly instead of through a running scene. Each test
 * clears PlayerPrefs, builds a MenuScene and calls Start, then acts through map-select calls,
 * scroll positions or seat clicks. It then checks the map label, arrows, seat sprites, the play
 * button and saved settings. The review-box test shares a click count through PlayerPrefs across
 * two MainMenuManager instances.
 */
using SALGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs and the singletons are shared: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
    /// <summary>
    /// Clears saved prefs first, so Start falls back to the defaults checked in the settings test.
    /// </summary>
    static MenuScene Started() {
        PlayerPrefs.DeleteAll();
        MenuScene menu = new MenuScene();
        menu.Start();
        return menu;
    }

    static void Scroll(MenuScene menu, float x) {
        // Moves the scroll content to x and then calls Update by message, so the map select reads
        // the new position at once.
        menu.snap.scrollContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        menu.mapSelect.gameObject.SendMessage("Update");
    }

    [Fact]
    public void MapSelectStartsOnSavedMapAndFollowsTheScroll() {
        PlayerPrefs.DeleteAll();
        // Saved index 1 must show as "2 / 3 MAP", and a stored 2 for seat 3 must read back as Com.
        PlayerPrefs.SetInt("SelectMapIndex", 1);
        PlayerPrefs.SetInt("PlayerSetting_3", 2);
        MenuScene menu = new MenuScene();
        menu.Start();
        Assert.Equal("2 / 3 MAP", menu.mapInfo.text);
        Assert.Equal(PlayerSelectButton.PlayerType.Com, menu.seats[3].Type);
        Assert.Equal(1, menu.snap.CurrentSelectIndex);
        Assert.True(menu.leftArrow.enabled && menu.rightArrow.enabled);

        // The position -2 * 440 + 100 = -780 is expected to select index 2, the last map, and hide
        // the right arrow.
        Scroll(menu, -2 * 440 + 100);
        Assert.Equal("3 / 3 MAP", menu.mapInfo.text);
        Assert.Equal(2, menu.settings.selectMapIndex);
        Assert.False(menu.rightArrow.enabled);

        // Stepping back must also move the snap index, not just the label.
        menu.mapSelect.PrevMapSelect();
        Assert.Equal("2 / 3 MAP", menu.mapInfo.text);
        Assert.Equal(1, menu.snap.CurrentSelectIndex);
    }

    [Fact]
    public void MapIndexStaysWithinTheMapsAndTheArrowsHideAtTheEnds() {
        MenuScene menu = Started();
        // Prev at index 0 stays at index 0, and only the left arrow hides.
        menu.mapSelect.PrevMapSelect();
        Assert.Equal("1 / 3 MAP", menu.mapInfo.text);
        Assert.False(menu.leftArrow.enabled);
        Assert.True(menu.rightArrow.enabled);

        // From index 0, two calls reach index 2 and the third must not pass the end.
        for (int i = 0; i < 3; i++) {
            menu.mapSelect.NextMapSelect();
        }
        Assert.Equal("3 / 3 MAP", menu.mapInfo.text);
        Assert.Equal(2, menu.snap.CurrentSelectIndex);
        Assert.True(menu.leftArrow.enabled);
        Assert.False(menu.rightArrow.enabled);

        // Positions far past either end clamp to the first or last map.
        Scroll(menu, 500);
        Assert.Equal("1 / 3 MAP", menu.mapInfo.text);
        Scroll(menu, -5000);
        Assert.Equal("3 / 3 MAP", menu.mapInfo.text);
    }

    [Fact]
    public void SeatButtonCyclesBackToNoneAndRedraws() {
        PlayerSelectButton seat = Started().seats[2];
        Assert.False(seat.InfoText.gameObject.activeSelf);

        // A seat cycles None, Human, Com, then None again, and each step redraws the frame, icon
        // and text sprites.
        seat.Click();
        Assert.Equal(PlayerSelectButton.PlayerType.Human, seat.Type);
        Assert.Same(seat.Setting.activate, seat.frameImage.sprite);
        Assert.Same(seat.Setting.human_icon, seat.InfoImage.sprite);
        Assert.Same(seat.Setting.human_text, seat.InfoText.sprite);
        Assert.True(seat.InfoText.gameObject.activeSelf);

        seat.Click();
        Assert.Same(seat.Setting.com_icon, seat.InfoImage.sprite);
        Assert.Same(seat.Setting.com_text, seat.InfoText.sprite);

        seat.Click();
        Assert.Equal(PlayerSelectButton.PlayerType.None, seat.Type);
        Assert.Same(seat.Setting.unActivate, seat.frameImage.sprite);
        Assert.Same(seat.Setting.none_icon, seat.InfoImage.sprite);
        Assert.False(seat.InfoText.gameObject.activeSelf);
    }

    [Fact]
    public void PlayButtonIsOffWithNoSeatInPlay() {
        MenuScene menu = Started();
        Animator dice = menu.playButton.transform.FindChild("DiceIcon").GetComponent<Animator>();
        Assert.True(menu.Playable() && dice.enabled);

        // Seat 0 goes Human to Com to None, and seat 1 goes Com to None, so no seat is in play.
        // UpdateState is called so the dice animator follows.
        menu.seats[0].Click();
        menu.seats[0].Click();
        menu.seats[1].Click();
        menu.playButton.UpdateState();
        Assert.False(menu.Playable() || dice.enabled);

        // One Human seat is enough to make the menu playable again.
        menu.seats[3].Click();
        menu.playButton.UpdateState();
        Assert.True(menu.Playable() && dice.enabled);
    }

    [Fact]
    public void SettingsAreSavedAndReadBackOverTheDefaults() {
        MenuScene menu = Started();
        Assert.Equal(new[] { GameSettings.PlayerSetting.Human, GameSettings.PlayerSetting.Com, GameSettings.PlayerSetting.None, GameSettings.PlayerSetting.None }, menu.settings.players);

        menu.seats[3].Click();
        menu.mapSelect.NextMapSelect();
        menu.mapSelect.SaveGameSetting();

        // A fresh MenuScene is built without Start, so Load alone must bring back index 1 and seat
        // 3 as Human.
        GameSettings second = new MenuScene().settings;
        second.Load();
        Assert.Equal(1, second.selectMapIndex);
        Assert.Equal(GameSettings.PlayerSetting.Human, second.players[3]);
    }

    [Fact]
    public void ReviewBoxShowsOnTheCountedCallOnlyAndImmeShowsItAlways() {
        PlayerPrefs.DeleteAll();
        MainMenuManager mainMenu = new GameObject("MainMenu").AddComponent<MainMenuManager>();
        mainMenu.reviewMenuPrefab = new GameObject("Review");
        mainMenu.ShowReviewBox();
        // GameObject.Find skips inactive objects, so deactivating a shown clone keeps later checks
        // to new clones only.
        Assert.Null(GameObject.Find("Review(Clone)"));

        // A restart: a new menu goes on with the saved count.
        MainMenuManager restarted = new GameObject("MainMenu").AddComponent<MainMenuManager>();
        restarted.reviewMenuPrefab = mainMenu.reviewMenuPrefab;
        restarted.ShowReviewBox();
        Assert.Null(GameObject.Find("Review(Clone)"));
        // Only the third call, counted across both managers, instantiates the box, and the fourth
        // does not.
        restarted.ShowReviewBox();
        GameObject.Find("Review(Clone)").SetActive(false);
        restarted.ShowReviewBox();
        Assert.Null(GameObject.Find("Review(Clone)"));

        // The immediate variant shows the box on every call, regardless of the count.
        restarted.ImmeShowReviewBox();
        GameObject.Find("Review(Clone)").SetActive(false);
        restarted.ImmeShowReviewBox();
        Assert.NotNull(GameObject.Find("Review(Clone)"));
    }
}
