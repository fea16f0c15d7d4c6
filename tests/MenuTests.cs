/*
 * Plays the menu scene through Play's Run and Do and asserts on the printed camera states, panel
 * animations, texts, ads and saved preferences. Each test starts from a wiped save with countSBig
 * at 1 and purchases unpaid. It then sets only the coins, stars or unlocks it needs before Run.
 * Runs within a test share the save, so PlayerPrefs.DeleteAll is called where a later step needs
 * it empty again.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Pressed three times from the first horse, it reaches horse 4, the first priced one.
    /// </summary>
    const string NextHorse = "Menu OnNextHS";

    [Fact]
    public void M1_FirstVisitShowsBigAdTitleAndSavedCurrency()
    {
        // With countSBig at 0 instead of the constructor's 1, the first menu load shows the big
        // ad, and the second Run in this test must not.
        Menu.countSBig = 0;
        GameData.SetCoins(120);
        GameData.SetCurrentLevelStar(3, 2);
        string o = Run("Menu");
        Assert.Contains("ad: big ad", o);
        Assert.Contains("ad: banner hidden", o);
        Assert.Contains("anim Menu.title_Menu In", o);
        Assert.Contains("anim Menu.CameraObj Menu", o);
        Assert.Contains("text Menu.coins_Txt[0] = 120 ", o);
        // Two stars on level three are shown as 2/300.
        Assert.Contains("text Menu.stars_Txt[0] = 2/300 ", o);
        Assert.DoesNotContain("ad: big ad", Run("Menu"));
    }

    [Fact]
    public void M2_SettingsAndBack()
    {
        Assert.Contains("anim Menu.CameraObj Settings", Run("Menu", "Menu OnSettingIn", "wait 1"));
        Assert.Contains("anim Menu.CameraObj Menu", Do("Menu OnSettingsBack", "wait 1"));
    }

    [Fact]
    public void M3_StoreShowsItsAdAndBack()
    {
        string o = Run("Menu", "Menu OnStoreIn", "wait 2.5");
        Assert.Contains("anim Menu.CameraObj Store", o);
        Assert.Contains("ad: store", o);
        Assert.Contains("anim Menu.CameraObj Menu", Do("Menu OnStoreBack", "wait 1"));
        Assert.Contains("anim Menu.CameraObj Store", Do("Menu OnShop", "wait 1"));
    }

    [Fact]
    public void M4_HorseSelectionBrowsesFreeSignInAndPricedHorses()
    {
        string o = Run("Menu", "Menu OnHS", "wait 1");
        Assert.Contains("active Menu.horses[1]", o);
        Assert.Contains("active Menu.selectObj_HS", o);
        // From the free first horse, next goes to horse 2 behind Google sign-in, then horse 3
        // behind Facebook sign-in, then horse 4 at 2000 coins.
        Assert.Contains("active Menu.signInGoogle_HS", Do("Menu OnNextHS"));
        Assert.Contains("active Menu.signInFacebook_HS", Do("Menu OnNextHS"));
        o = Do("Menu OnNextHS");
        Assert.Contains("active Menu.lockObj_HS", o);
        Assert.Contains("text Menu.priceTxt_HS[0] = 2000 ", o);
        Assert.Contains("active Menu.horses[3]", Do("Menu OnPreHS"));
        // Tab 2 opens on horse 6 at 5500 and marks the centre tab.
        o = Do("Menu OnPreHS", "Menu OnPreHS", "Menu SwitchTap 2");
        Assert.Contains("active Menu.horses[6]", o);
        Assert.Contains("text Menu.priceTxt_HS[0] = 5500 ", o);
        Assert.Contains("active Menu.tapHS_Center", o);
        Assert.Contains("anim Menu.CameraObj Menu", Do("Menu OnHS_Back", "wait 1"));

        // With horse 8 current, horse selection opens on the centre tab, and tab 3 then opens on
        // horse 13.
        GameData.SetCurrentHorse(8);
        Assert.Contains("active Menu.tapHS_Center", Run("Menu", "Menu OnHS", "wait 1"));
        Assert.Contains("active Menu.horses[13]", Do("Menu SwitchTap 3"));
    }

    [Fact]
    public void M5_BuyingAHorseTakesItsPriceOrShowsNotEnoughCoins()
    {
        GameData.SetCoins(2000);
        // 2000 coins exactly pay for horse 4, leaving 0.
        string o = Run("Menu", "Menu OnHS", "wait 1", NextHorse, NextHorse, NextHorse, "Menu OnHorseBuy");
        Assert.Contains("pref Coins = 0", o);
        Assert.Contains("pref HorseUnlock4 = 1", o);
        Assert.Contains("anim Menu.Succes_HS_Unlock_Panel/PanelT In", o);
        // After the wipe there are no coins, and no pref line may appear at all, so a refused
        // purchase writes nothing.
        PlayerPrefs.DeleteAll();
        o = Run("Menu", "Menu OnHS", "wait 1", NextHorse, NextHorse, NextHorse, "Menu OnHorseBuy");
        Assert.Contains("anim Menu.NotEnoughCoins_Panel/PanelT In", o);
        Assert.DoesNotContain("pref ", o);
    }

    [Fact]
    public void M6_SignInsUnlockTheirHorsesAndToggleTheButton()
    {
        string o = Run("Menu", "Menu OnGoogleSignIn");
        Assert.Contains("pref HorseUnlock2 = 1", o);
        Assert.Contains("image Menu.signBtn Menu.signOut_Sp", o);
        Assert.Contains("anim Menu.Succes_HS_Unlock_Panel/PanelT In", o);
        // Each CheckSignIn call flips the button between the sign-in and sign-out sprites.
        Assert.Contains("image Menu.signBtn Menu.signIn_Sp", Do("Menu CheckSignIn"));
        Assert.Contains("image Menu.signBtn Menu.signOut_Sp", Do("Menu CheckSignIn"));
        Assert.Contains("pref HorseUnlock3 = 1", Do("Menu OnFacebookSignIn"));
    }

    [Fact]
    public void M7_ThemesOpenByStarsOrCoins()
    {
        // Theme two is locked at 12000 coins or 58 stars. With an empty save, buying it opens the
        // not-enough-coins panel.
        string o = Run("Menu", "Menu OnThemeSel", "wait 1", "Menu OnNext_TS", "Menu OnBuy_TS");
        Assert.Contains("active Menu.lockObj_TS", o);
        Assert.Contains("text Menu.priceTxt_TS[0] = 12000 ", o);
        Assert.Contains("text Menu.starsTxt_TS[0] = 58 ", o);
        Assert.Contains("anim Menu.NotEnoughCoins_Panel/PanelT In", o);
        Assert.Contains("anim Menu.CameraObj Menu", Do("Menu OnTheme_Back", "wait 1"));

        // 19 × 3 + 1 = 58 stars, exactly the requirement, so stepping to theme two is enough to
        // save it as unlocked and show it as selectable.
        for (int level = 1; level <= 20; level++)
            GameData.SetCurrentLevelStar(level, level < 20 ? 3 : 1);
        o = Run("Menu", "Menu OnThemeSel", "Menu OnNext_TS");
        Assert.Contains("active Menu.selectObj_TS", o);
        Assert.Contains("pref ThemeUnlock2 = 1", o);

        PlayerPrefs.DeleteAll();
        // After the wipe, 12000 coins pay the price exactly. The question panel shows the 58-star
        // requirement, and buying from it closes that panel and leaves 0 coins.
        GameData.SetCoins(12000);
        o = Run("Menu", "Menu OnThemeSel", "Menu OnNext_TS", "Menu OnQuestion_TS");
        Assert.Contains("text Menu.starRequireTxt[0] = 58 ", o);
        Assert.Contains("anim Menu.what_TS/PanelT In", o);
        o = Do("Menu OnBuyUsing_QPanel");
        Assert.Contains("anim Menu.what_TS/PanelT Out", o);
        Assert.Contains("anim Menu.successUnlockTS_Panel/PanelT In", o);
        Assert.Contains("pref ThemeUnlock2 = 1", o);
        Assert.Contains("pref Coins = 0", o);
    }

    [Fact]
    public void M8_LevelButtonsShowProgressAndPlayLoadsTheLevel()
    {
        // The score comes first and the level second, so 1500 is shown as level three's best.
        GameData.SetLevelBest(1500, 3);
        GameData.SetCurrentLevelStar(3, 2);
        GameData.UnlockLevel(3);
        string o = Run("Menu", "Menu OnHS", "wait 1", "Menu OnLevelSel", "wait 1");
        Assert.Contains("anim Menu.CameraObj LS", o);
        Assert.Contains("text Level1.levelNo_Txt[0] = 1 ", o);
        Assert.Contains("active Level1.playObj", o);
        Assert.Contains("active Level2.lockObj", o);
        Assert.Contains("text Level3.bestScore_Txt[0] = 1500 ", o);
        Assert.Contains("active Level3.stars[1]", o);
        Assert.DoesNotContain("active Level3.stars[2]", o);
        Assert.Contains("anim Menu.CameraObj HS", Do("Menu OnLevelSelBack", "wait 1"));
        o = Do("Menu OnLevelSel", "wait 1", "Level1 OnPlay", "wait 1.2", "show loading");
        Assert.Contains("active Menu.loading_Page", o);
        // The pattern accepts only a two-digit percentage from 10 to 99, so 1.2 seconds after play
        // the loading must have started but not finished.
        Assert.Matches(@"text Menu.loadingInt_LP\[0\] = [1-9]\d%", o);
        o = Do("wait 2");
        Assert.Contains("scene InGame", o);
        Assert.Contains("pref Level = 1", o);
        Assert.Contains("pref CurrentHorse = 1", o);
    }

    [Fact]
    public void M9_RewardedVideosGrantCoinsHorseAndLevel()
    {
        string o = Run("Menu", "Menu OnWatchToGetCoins");
        // One video shows 500 coins and a second saves 1000, so each video adds 500.
        Assert.Contains("text Menu.coins_Txt[0] = 500 ", o);
        Assert.Contains("anim Menu.successGetCoins_Panel/PanelT In", o);
        Assert.Contains("pref Coins = 1000", Do("Menu WatchToGetCoins"));
        o = Do("Menu OnHS", "wait 1", NextHorse, NextHorse, NextHorse, "Menu WatchToUnlockHorse");
        Assert.Contains("pref HorseUnlock4 = 1", o);
        Assert.Contains("active Menu.selectObj_HS", o);
        Assert.Contains("anim Menu.successUnlockHorse_Panel/PanelT In", o);
        Assert.Contains("active Level5.lockObj", o);
        o = Do("Level5 WatchToUnlock");
        Assert.Contains("active Level5.playObj", o);
        Assert.Contains("anim Menu.successUnlockLevel_Panel/PanelT In", o);
    }

    [Fact]
    public void M10_PurchasesGrantNothingUnpaidAndTheItemBoughtWhenPaid()
    {
        // None of these purchases is paid by default, so the billing reply must leave the save
        // untouched.
        string[] buy = { "Menu OnNoAds", "Menu OnUnlockAllHorse", "Menu On300000Coins", "Menu On600000Coins", "Menu UnlockALlLevels" };
        string o = Run("Menu", buy);
        Assert.Contains("billing: item 3 was not paid", o);
        Assert.DoesNotContain("pref ", o);

        JInApp.paid = true;
        o = Run("Menu", "Menu On300000Coins");
        // The paid coin pack saves 30000 and unlocks no level. The next pack adds 60000, making
        // 90000.
        Assert.Contains("pref Coins = 30000", o);
        Assert.DoesNotContain("LevelUnlock", o);
        Assert.Contains("pref Coins = 90000", Do("Menu On600000Coins"));
        Assert.Contains("pref HorseUnlock15 = 1", Do("Menu OnUnlockAllHorse"));
        o = Do("Menu UnlockALlLevels");
        // Unlocking all levels reaches level 49 and no level 50, and level 49's button switches to
        // play.
        Assert.Contains("pref LevelUnlock49 = 1", o);
        Assert.DoesNotContain("LevelUnlock50", o);
        Assert.Contains("active Level49.playObj", o);
    }

    [Fact]
    public void M11_EscapeOpensAndClosesTheExitPrompt()
    {
        // The coins success panel opened first stays open until OnClosePopUp. Meanwhile Escape
        // opens the exit panel with its rate text.
        string o = Run("Menu", "Menu OnWatchToGetCoins", "key Escape", "wait 3");
        Assert.Contains("anim Menu.exit_Panel/PanelT In", o);
        Assert.Contains("text Menu.rateAnim_Txt[0] = Feedback will support us to improve Game ", o);
        // Each Escape toggles the exit panel, and CloseExit closes it too.
        Assert.Contains("anim Menu.exit_Panel/PanelT Out", Do("key Escape"));
        Assert.Contains("anim Menu.exit_Panel/PanelT In", Do("key Escape"));
        Assert.Contains("anim Menu.exit_Panel/PanelT Out", Do("Menu CloseExit"));
        Assert.Contains("anim Menu.successGetCoins_Panel/PanelT Out", Do("Menu OnClosePopUp"));
        Do("Menu OnYEs_Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void M12_ServicesReachTheirStandIns()
    {
        // Each service must print its own line: the more-games URL, a Facebook post, a rate
        // prompt, the leaderboard ID and the achievements view.
        string o = Run("Menu", "Menu OnMoreGame", "Menu Share", "Menu Rate", "Menu OnLeaderBoard", "Menu OnAchievements");
        Assert.Contains("open " + ZalviLin.moreGameUrlAndroid, o);
        Assert.Contains("facebook: a post was shared", o);
        Assert.Contains("rate: the player is asked", o);
        Assert.Contains("leaderboard " + ZalviLin.googleLeaderBoardAndroidID, o);
        Assert.Contains("achievements:", o);
    }

    [Fact]
    public void M13_BackFromACompletedLevelOpensHorsesAndLoadsTheNextLevel()
    {
        // Coming back from a completed level with level 2 saved, the menu opens on horse
        // selection, and the output must report that Menu.ShowGPlus couldn't be called.
        GameData.SetComeFrom("Com");
        GameData.SetLevel(2);
        string o = Run("Menu", "wait 2");
        Assert.Contains("anim Menu.CameraObj HS", o);
        Assert.Contains("Menu.ShowGPlus couldn't be called", o);
        // Level select then loads level 2 straight away and resets ComeFrom to Menu.
        o = Do("Menu OnLevelSel", "wait 3");
        Assert.Contains("scene InGame", o);
        Assert.Contains("pref ComeFrom = Menu", o);
        Assert.Contains("active GameManager.level[2]", o);
    }
}
