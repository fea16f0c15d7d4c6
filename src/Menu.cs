/*
 * Drives the main menu scene. It moves one camera between the menu, settings, store, level, horse
 * and theme views with iTween and Animator triggers, and slides each view's UI in or out. Button
 * handlers follow one pattern: play a click, tween the current view out, then Invoke the next
 * view's tween by name after a short delay. Purchases, rewarded videos, sign-ins and in-app
 * callbacks read and write progress through GameData, then refresh the currency texts and the
 * horse or theme view. Popups share one slot, last_Panel: ShowPanel sets it, OnClosePopUp clears
 * it, and the Escape handling saves and restores it around the exit prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Public handlers are for UI events and outside callbacks, while the tween and check helpers stay
/// private.
/// </summary>
public class Menu : MonoBehaviour {

    /// <summary>
    /// Set in Start so that outside callers such as sign-in, video and purchase callbacks can reach
    /// the live menu; each new start of the menu scene overwrites it.
    /// </summary>
    public static Menu instance;

    /// <summary>
    /// The one popup tracked as open. ShowPanel overwrites it, so opening a second popup forgets
    /// the first; OnClosePopUp animates out only this one, or every entry of allPopUps when it is
    /// null.
    /// </summary>
    GameObject last_Panel;
    public GameObject unlockByGettingStar_Panel;
    public GameObject oops_NotEnoghStarToUnlock_Panel;


    /// <summary>
    /// UpdateCurrency gives every text in each array the same value, so the same figure can appear
    /// on several screens.
    /// </summary>
    public Text[] coins_Txt, stars_Txt;

    #region Tween Animation

    public Animator CameraObj;

    #region Default
    public GameObject title_Menu, play_Menu, st_store_Menu;
    #endregion

    #region Settings
    public GameObject menuCam;
    public GameObject back_Settings;
    #endregion

    #region Store
    public GameObject settingCam, back_Store, bottomMiddle_Store, storeCam;
    #endregion

    #region Level Selection
    public GameObject back_LS, LevelCam, topTap_HS, next_HS, pre_HS, bottom_HS, lockObj_HS,selectObj_HS, signInGoogle_HS, signInFacebook_HS;
    /// <summary>
    /// A horse selection is two numbers: a slot from 1 to 5 within a tab, and a tab number. The
    /// flat horse index used by GameData, horses and price_HS is slot + (tab - 1) * 5, so slot 3 on
    /// tab 2 is horse 8.
    /// </summary>
    int currentHorseIndex, currentHorseSet;
    public GameObject[] horses;
    public Text[] priceTxt_HS;
    public GameObject tapHS_left, tapHS_Center, tapHS_Right;
    #endregion

    #region Horse Selection
    public GameObject HSCam;
    Coroutine convertedRoutine;
    #endregion

    #region Theme Selection
    /// <summary>
    /// Indexes setCam, setCamRot, price_TS and noOfStarToHave_TS, so each of those arrays needs an
    /// entry for every value this can take; SetCurrentThemeIndex gives 1 to 5.
    /// </summary>
    int CurrentthemeIndex;
    public GameObject[] setCam;
    public Vector3[] setCamRot;

    public GameObject topTap_TS, next_TS, pre_TS, bottom_TS, lockObj_TS, selectObj_TS;
    public Text[] priceTxt_TS, starsTxt_TS;
    public GameObject what_TS;
    public Text[] starRequireTxt;
    public GameObject successUnlockTS_Panel;

    #endregion

    public GameObject Succes_HS_Unlock_Panel, NotEnoughCoins_Panel;
    public GameObject[] allPopUps;

    #region Exit Anim
    public GameObject exit_Panel;
    public Text[] rateAnim_Txt;
    /// <summary>
    /// Popup that was open when the exit prompt appeared; it is written on Escape and put back into
    /// last_Panel when the prompt closes.
    /// </summary>
    GameObject TempPanel;
    Coroutine exitRateTxt_Routine;
    #endregion

    #region LoadPage
    public GameObject loading_Page;
    public Image progressBar_LP;
    public Text[] loadingInt_LP;
    #endregion

    #region SignIn Out
    public Sprite signIn_Sp, signOut_Sp;
    public Image signBtn;
    #endregion

    #endregion

    /// <summary>
    /// Static, so it keeps its count across reloads of this scene within one run.
    /// </summary>
    public static int countSBig;

    /// <summary>
    /// Captured when a rewarded video is requested, so OnCallBackVideo grants what was asked for
    /// even if the selection changes while the video plays.
    /// </summary>
    int currentHorseToUnlock,currentLevelToUnlock;

    public GameObject successGetCoins_Panel, successUnlockHorse_Panel,successUnlockLevel_Panel,succAllHorseUnlock_Panel,succGet_60000Coins_Panel,succGet_30000Coins_Panel;

    /// <summary>
    /// Prices by flat horse index; entries 0 to 3 cost nothing. Horse 7 costs 6000, and horse 15,
    /// the highest reachable with three tabs of five, costs 20000.
    /// </summary>
    int[] price_HS = { 0, 0, 0, 0, 2000, 4000, 5500, 6000, 6500, 8000, 9000, 11000, 13000, 15000, 18000, 20000, 22000 };
    /// <summary>
    /// Coin prices by theme index; themes 0 and 1 are free.
    /// </summary>
    int[] price_TS = { 0, 0, 12000, 14500, 16500, 18000, 20000 };
    /// <summary>
    /// Stars needed per theme index.
    /// </summary>
    int[] noOfStarToHave_TS = { 0, 0, 58, 118, 180, 235 };

    /// <summary>
    /// Set by each Watch method and read by OnCallBackVideo to pick the reward; an empty or unknown
    /// value makes the callback grant nothing.
    /// </summary>
    string rewardType = string.Empty;

    /// <summary>
    /// Must run before any button handler, because it sets instance and the horse and theme indexes
    /// those handlers read. A scene entered with GetComeFrom equal to "Com" opens straight on the
    /// horse view; any other value opens the main menu.
    /// </summary>
    private void Start()
    {
        instance = this;
        // ShowAdvanceAd raises countSBig above 0, so only the first menu start of a run reaches
        // this call.
        if (countSBig == 0)
        {
            ShowAdvanceAd();
        }
        HideBanner();
        SetCurrentThemeIndex();
        // The stored horse is the flat index, so it is split back into its slot and tab.
        currentHorseIndex = (GameData.GetCurrentHorse() - 1) % 5 + 1;
        // Example: stored horse 7 gives slot (6 % 5) + 1 = 2 and tab 6 / 5 + 1 = 2, and
        // CheckHSIndex rebuilds 2 + (2 - 1) * 5 = 7.
        currentHorseSet = (GameData.GetCurrentHorse() - 1) / 5 + 1;
        if (GameData.GetComeFrom() == "Com")
        {
            // Invoke finds the method by its name, so renaming ShowGPlus without changing this
            // string stops the call.
            Invoke("ShowGPlus", 1.5f);
            TweenHS();
        }
        else 
        {
            TweenMenu();
        }
        UpdateCurrency();
    }

    /// <summary>
    /// Chooses between a success popup and a not-enough-stars popup. CanUnlockableTheme is asked
    /// first and may unlock the theme itself. If it says no and the milestone level's theme is
    /// already unlocked, nothing is shown. Otherwise the stars needed for CurrentthemeIndex go into
    /// every starRequireTxt before the popup opens.
    /// </summary>
    void ShowMsgUnlock_TS()
    {
        if (CanUnlockableTheme())
        {
            ShowPanel(unlockByGettingStar_Panel);  
        }
        else
        {
            if (IsAlreadyUnlock())
            {
                return;
            }
            else
            {
                for (int i = 0; i < starRequireTxt.Length; i++)
                {
                    starRequireTxt[i].text = noOfStarToHave_TS[CurrentthemeIndex] + string.Empty;
                }
                ShowPanel(oops_NotEnoghStarToUnlock_Panel);
            }
        }
    }

    /// <summary>
    /// Maps the saved level to a theme in blocks of 20: up to 20 gives 1, 21 to 40 gives 2, 41 to
    /// 60 gives 3, 61 to 80 gives 4, and 81 and above give 5. Level 45 gives theme 3.
    /// </summary>
    void SetCurrentThemeIndex()
    {
        if(GameData.GetLevel() >= 81)
        {
            CurrentthemeIndex = 5;
        }
        else if (GameData.GetLevel() >= 61)
        {
            CurrentthemeIndex = 4;
        }
        else if (GameData.GetLevel() >= 41)
        {
            CurrentthemeIndex = 3;
        }
        else if (GameData.GetLevel() >= 21)
        {
            CurrentthemeIndex = 2;
        }
        else
        {
            CurrentthemeIndex = 1;
        }
    }

    /// <summary>
    /// Checks only the milestone levels 21, 41, 61 and 81, each against the theme that starts
    /// there; any other level returns false even when its theme is unlocked.
    /// </summary>
    bool IsAlreadyUnlock()
    {
        switch (GameData.GetLevel())
        {
            case 21:
                if (GameData.IsThemeUnlock(2))
                {
                    return true;
                }
                break;
            case 41:
                if(GameData.IsThemeUnlock(3))
                {
                    return true;
                }
                break;
            case 61:
                if (GameData.IsThemeUnlock(4))
                {
                    return true;
                }
                break;
            case 81:
                if (GameData.IsThemeUnlock(5))
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Not a pure check. When the saved level is a milestone, its theme is still locked and total
    /// stars reach the threshold, it unlocks the theme in GameData before returning true. Example:
    /// level 41 with 130 stars and theme 3 locked unlocks theme 3, since 130 &gt;= 118. An unlocked
    /// theme, a non-milestone level or too few stars all return false.
    /// </summary>
    bool CanUnlockableTheme()
    {
        switch (GameData.GetLevel())
        {
            case 21:
                if (GameData.IsThemeUnlock(2))
                {
                    return false;
                }
                if (GameData.GetTotalNoOfStars() >= noOfStarToHave_TS[2])
                {
                    GameData.UnlockTheme(2);
                    return true;
                }
                break;
            case 41:
                if (GameData.IsThemeUnlock(3))
                {
                    return false;
                }
                if (GameData.GetTotalNoOfStars() >= noOfStarToHave_TS[3])
                {
                    GameData.UnlockTheme(3);
                    return true;
                }
                break;
            case 61:
                if (GameData.IsThemeUnlock(4))
                {
                    return false;
                }
                if (GameData.GetTotalNoOfStars() >= noOfStarToHave_TS[4])
                {
                    GameData.UnlockTheme(4);
                    return true;
                }
                break;
            case 81:
                if (GameData.IsThemeUnlock(5))
                {
                    return false;
                }
                if (GameData.GetTotalNoOfStars() >= noOfStarToHave_TS[5])
                {
                    GameData.UnlockTheme(5);
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Writes the coins, and the stars out of a fixed 300 such as "45/300", into every text. Call
    /// it after any change to coins or stars, because nothing else refreshes these texts.
    /// </summary>
    void UpdateCurrency()
    {
        for (int i = 0; i < coins_Txt.Length;i++)
        {
            coins_Txt[i].text = string.Empty + GameData.GetCoins();
        }
        for (int i = 0; i < stars_Txt.Length; i++)
        {
            stars_Txt[i].text = string.Empty + GameData.GetTotalNoOfStars() + "/" + 300;
        }
    }

    #region Tween
    void TweenMenu()
    {
       
        // Passes the marker's world position with islocal, which lands on the marker only while
        // the camera has no parent; DeTweenHS unparents it before the menu is shown again.
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", menuCam.transform.position.x, "y", menuCam.transform.position.y, "z", menuCam.transform.position.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", new Vector3(0, -83.737f, 0F), "speed", 80f, "easetype", "spring"));
        AnimateIn(title_Menu);
        CameraObj.SetTrigger("Menu");
        // Widgets rest at local 0 when shown and are parked off screen at -550 by DeTweenMenu. The
        // staggered delays bring the play button in after 1 second and the store buttons after
        // 1.5.
        iTween.MoveTo(play_Menu.gameObject, iTween.Hash("y",  0, "islocal", true, "time", 1f, "delay", 1f, "easetype", "spring"));
        iTween.MoveTo(st_store_Menu.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 1.5f, "easetype", "spring"));

    }
    /// <summary>
    /// Reverses TweenMenu. Callers Invoke the next view 0.5 seconds later so this exit is under way
    /// before the next entry.
    /// </summary>
    void DeTweenMenu()
    {
        AnimateOut(title_Menu);
        iTween.MoveTo(play_Menu.gameObject, iTween.Hash("y", -550, "islocal", true, "time", 0.8f, "delay", 0.5f, "easetype", "spring"));
        iTween.MoveTo(st_store_Menu.gameObject, iTween.Hash("x", -550, "islocal", true, "time", 1f, "delay", 0f, "easetype", "spring"));
    }

    // Settings

    void TweenSettings()
    {
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", settingCam.transform.position.x, "y", settingCam.transform.position.y, "z", settingCam.transform.position.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", new Vector3(0, 0, 0F), "speed", 155f, "easetype", iTween.EaseType.easeOutSine));
        CameraObj.SetTrigger("Settings");
        iTween.MoveTo(back_Settings.gameObject, iTween.Hash( "x", 0, "islocal", true, "time", 1f, "delay", 1.5f, "easetype", "spring"));
    }
    void DeTweenSettings()
    {
        iTween.MoveTo(back_Settings.gameObject, iTween.Hash("x", -550, "islocal", true, "time", 1f, "delay", 0f, "easetype", "spring"));
    }

    // Store
    void TweenStore()
    {
        // Schedules an ad at the "store" location after a random 1.45 to 1.65 seconds, running
        // alongside the tweens.
        StartCoroutine(ShowAd("store", 1.45f, 1.65f));
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", storeCam.transform.position.x, "y", storeCam.transform.position.y, "z", storeCam.transform.position.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", new Vector3(0, 84.699f, 0F), "speed", 155f, "easetype", iTween.EaseType.easeOutSine));
        CameraObj.SetTrigger("Store");
        iTween.MoveTo(back_Store.gameObject, iTween.Hash("x",  0, "islocal", true, "time", 1f, "delay", 1.5f, "easetype", "spring"));
        iTween.MoveTo(bottomMiddle_Store.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1f, "delay", 1.5f, "easetype", "spring"));
    }
    void DeTweenStore()
    {
        iTween.MoveTo(bottomMiddle_Store.gameObject, iTween.Hash("y", -256, "islocal", true, "time", 1f, "delay", 0f, "easetype", "spring"));
        iTween.MoveTo(back_Store.gameObject, iTween.Hash("x", -550, "islocal", true, "time", 1f, "delay", 0f, "easetype", "spring"));
    }
    // Level Selection
    void TweenLS()
    {
        StartCoroutine(ShowAd("levelSel", 1.45f, 1.65f));
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", LevelCam.transform.position.x, "y", LevelCam.transform.position.y, "z", LevelCam.transform.position.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", new Vector3(0, -90.103f, 0F), "speed", 155f, "easetype", iTween.EaseType.easeOutSine));
        CameraObj.SetTrigger("LS");
        iTween.MoveTo(back_LS.gameObject, iTween.Hash( "x", 0, "islocal", true, "time", 1f, "delay", 1.5f, "easetype", "spring"));
    }
    void DeTweenLS()
    {
        iTween.MoveTo(back_LS.gameObject, iTween.Hash("x", -550, "islocal", true, "time", 1f, "delay", 0f, "easetype", "spring"));
    }

    // Horse Selection

    void TweenHS()
    {
        StartCoroutine(ShowAd("upgrade", 1.45f, 1.65f));
        // Uses HSCam's local position with islocal. SwitctToHSCam puts the camera under HSCam's
        // parent, so these coordinates refer to the same space as the marker.
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", HSCam.transform.localPosition.x, "y", HSCam.transform.localPosition.y, "z", HSCam.transform.localPosition.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", new Vector3(0, 0, 0F), "islocal", true,"speed", 150f, "easetype", iTween.EaseType.easeOutExpo));
        SwitctToHSCam();
        CameraObj.SetTrigger("HS");
        iTween.MoveTo(topTap_HS.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(next_HS.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.25f, "easetype", "spring"));
        iTween.MoveTo(pre_HS.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay",0.25f, "easetype", "spring"));
        iTween.MoveTo(bottom_HS.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1f, "delay", 0.35f, "easetype", "spring"));
        // Draws the horse, lock, price or sign-in prompt for the selection made in Start or kept
        // from an earlier visit.
        CheckHSIndex();
    }

    /// <summary>
    /// Unparents the camera first, so later tweens that pass world positions with islocal, such as
    /// TweenMenu and TweenLS, land on their markers.
    /// </summary>
    void DeTweenHS()
    {
        SwitchToDefaultCam();
        iTween.MoveTo(topTap_HS.gameObject, iTween.Hash("y", 450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(next_HS.gameObject, iTween.Hash("x", 450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(pre_HS.gameObject, iTween.Hash("x", -450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(bottom_HS.gameObject, iTween.Hash("y", -450, "islocal", true, "time", 1f, "delay",0, "easetype", "spring"));
    }

    /// <summary>
    /// Rebuilds the whole horse view from currentHorseIndex and currentHorseSet. It hides all four
    /// state objects first so that one ends up shown: select when unlocked, the Google prompt for
    /// locked horse 2, the Facebook prompt for locked horse 3, and otherwise the lock with its
    /// price.
    /// </summary>
    void CheckHSIndex()
    {
        selectObj_HS.SetActive(false);
        signInFacebook_HS.SetActive(false);
        signInGoogle_HS.SetActive(false);
        lockObj_HS.SetActive(false);

        // A tab or slot of 0 is raised to 1 before the flat index is formed; with tab 0, slot 1
        // would give 1 + (0 - 1) * 5 = -4.
        if (currentHorseSet == 0)
        {
            currentHorseSet = 1;
        }

        if(currentHorseIndex == 0)
        {
            currentHorseIndex = 1;
        }
        int thisIndex = currentHorseIndex + ((currentHorseSet - 1) * 5);

        CheckHSTap();

        if (GameData.IsHorseUnlock(thisIndex))
        {
            selectObj_HS.SetActive(true);
        }
        else
        {
            if (thisIndex == 2)
            {
                signInGoogle_HS.SetActive(true);
            }
            else if (thisIndex == 3)
            {
                signInFacebook_HS.SetActive(true);
            }
            else
            {
                lockObj_HS.SetActive(true);
                SetPrice_HS(thisIndex);
            }
        }

        // Hides every model and then shows only horses[thisIndex], so horses is indexed by flat
        // index and needs entries up to 15 for three tabs.
        DisableAllHorse();
        horses[thisIndex].SetActive(true);
    }

    /// <summary>
    /// Writes the price for the given flat index into every price text; an index past the 17
    /// entries of price_HS throws.
    /// </summary>
    void SetPrice_HS(int currentH)
    {
        for (int i = 0; i < priceTxt_HS.Length; i++)
        {
            priceTxt_HS[i].text = string.Empty + price_HS[currentH];
        }
    }
    void DisableAllHorse()
    {
        for (int i = 0; i < horses.Length; i++)
        {
            horses[i].SetActive(false);
        }
    }

    /// <summary>
    /// Highlights the tab that matches currentHorseSet; any value other than 1, 2 or 3 leaves all
    /// three hidden.
    /// </summary>
    void CheckHSTap()
    {
        tapHS_left.SetActive(false);
        tapHS_Center.SetActive(false);
        tapHS_Right.SetActive(false);
        switch (currentHorseSet)
        {
            case 1:
                tapHS_left.SetActive(true);
                break;
            case 2:
                tapHS_Center.SetActive(true);
                break;
            case 3:
                tapHS_Right.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Keeps the slot when switching tabs, so slot 2 on tab 1 becomes slot 2 on tab 3, which is
    /// horse 12.
    /// </summary>
    public void SwitchTap(int tapNo)
    {
        currentHorseSet = tapNo;
        CheckHSTap();
        CheckHSIndex();
    }

    /// <summary>
    /// Parenting the camera under HSCam's parent puts its localPosition in the marker's space;
    /// SwitchToDefaultCam undoes this.
    /// </summary>
    public void SwitctToHSCam()
    {
        CameraObj.transform.parent = HSCam.transform.parent.transform;
    }
    IEnumerator ConvertCamToHSCam()
    {
        yield return new WaitForSeconds(0.25f);
      
    }
    public void SwitchToDefaultCam()
    {
        CameraObj.transform.parent = null;
    }
    /// <summary>
    /// Re-enables the camera's Animator after a quarter-second pause.
    /// </summary>
    IEnumerator ConvertCamToDefault()
    {
        yield return new WaitForSeconds(0.25f);
        CameraObj.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Opens the theme view on CurrentthemeIndex, turning 0 into 1 first. The camera moves and
    /// turns to that theme's setCam and setCamRot entries, and the four theme widgets slide in.
    /// </summary>
    void TweenThemeSel()
    {
        if(CurrentthemeIndex == 0)
        {
            CurrentthemeIndex = 1;
        }
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", setCam[CurrentthemeIndex].transform.localPosition.x, "y", setCam[CurrentthemeIndex].transform.localPosition.y, "z", setCam[CurrentthemeIndex].transform.localPosition.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", setCamRot[CurrentthemeIndex], "islocal", true, "speed", 150f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(topTap_TS.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(next_TS.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.25f, "easetype", "spring"));
        iTween.MoveTo(pre_TS.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.25f, "easetype", "spring"));
        iTween.MoveTo(bottom_TS.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1f, "delay", 0.35f, "easetype", "spring"));
    }

    /// <summary>
    /// Moves only the camera, not the widgets, for stepping between themes while the view is open.
    /// </summary>
    void CheckThemeTween()
    {
        iTween.MoveTo(CameraObj.gameObject, iTween.Hash("x", setCam[CurrentthemeIndex].transform.localPosition.x, "y", setCam[CurrentthemeIndex].transform.localPosition.y, "z", setCam[CurrentthemeIndex].transform.localPosition.z, "islocal", true, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(CameraObj.gameObject, iTween.Hash("name", "SideWays", "rotation", setCamRot[CurrentthemeIndex], "islocal", true, "speed", 150f, "easetype", iTween.EaseType.easeOutExpo));
    }

    void DeTweenThemeSel()
    {
        iTween.MoveTo(topTap_TS.gameObject, iTween.Hash("y", 450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(next_TS.gameObject, iTween.Hash("x", 450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(pre_TS.gameObject, iTween.Hash("x", -450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
        iTween.MoveTo(bottom_TS.gameObject, iTween.Hash("y", -450, "islocal", true, "time", 1f, "delay", 0, "easetype", "spring"));
    }
    #endregion  
    #region ButtonSetup

    #region General Menu Btns
    /// <summary>
    /// Each menu handler keeps the same order: click feedback, tween out, then Invoke the next
    /// tween 0.5 seconds later. The string must match the method name, or the new view never
    /// appears.
    /// </summary>
    public void OnSettingIn()
    {
        OnClick();
        DeTweenMenu();
        Invoke("TweenSettings", 0.5f);
    }
    public void OnSettingsBack()
    {
        OnClick();
        DeTweenSettings();
        Invoke("TweenMenu", 0.5f);
    }
    public void OnShop()
    {
        OnStoreIn();
    }
    public void OnStoreIn()
    {
        OnClick();
        DeTweenMenu();
        Invoke("TweenStore", 0.5f);
    }
    public void OnStoreBack()
    {
        OnClick();
        DeTweenStore();
        Invoke("TweenMenu", 0.5f);
    }
    /// <summary>
    /// CheckThemeLock runs at once, before the delayed tween, so the lock, price and star texts are
    /// already right when the widgets slide in.
    /// </summary>
    public void OnThemeSel()
    {
        OnClick();
        DeTweenMenu();
        Invoke("TweenThemeSel", 0.5f);
        CheckThemeLock();
    }
    public void OnTheme_Back()
    {
        OnClick();
        DeTweenThemeSel();
        Invoke("TweenMenu", 0.5f);
    }
    /// <summary>
    /// Steps forward only while the index is below 2, so these buttons move between themes 1 and 2;
    /// a higher index set in Start can only be stepped down from.
    /// </summary>
    public void OnNext_TS()
    {
        if (CurrentthemeIndex < 2)
        {
            CurrentthemeIndex++;
            CheckThemeTween();
            CheckThemeLock();
        }
    }
    /// <summary>
    /// Stops at 1, so theme 0 cannot be reached from here.
    /// </summary>
    public void OnPre_TS()
    {
        if (CurrentthemeIndex > 1)
        {
            CurrentthemeIndex--;
            CheckThemeTween();
            CheckThemeLock();
        }
    }

    /// <summary>
    /// Unlock state is recomputed from stars before the texts and lock are drawn, so a theme earned
    /// by stars shows as selectable at once. Themes 0 and 1 show as selectable even without a
    /// stored unlock.
    /// </summary>
    void CheckThemeLock()
    {
        lockObj_TS.SetActive(false);
        selectObj_TS.SetActive(false);
       
        CheckToUnlock();
        UpdateTxt_TS();
        if (GameData.IsThemeUnlock(CurrentthemeIndex) || CurrentthemeIndex <= 1)
            selectObj_TS.SetActive(true);
        else
            lockObj_TS.SetActive(true);
    }

    void UpdateTxt_TS()
    {
        for(int i = 0; i < priceTxt_TS.Length; i++)
        {
            priceTxt_TS[i].text = string.Empty + price_TS[CurrentthemeIndex];
        }
        for (int i = 0; i < starsTxt_TS.Length; i++)
        {
            starsTxt_TS[i].text = string.Empty + noOfStarToHave_TS[CurrentthemeIndex];
        }
    }

    /// <summary>
    /// Sums the stars of levels 0 to 100 inclusive (101 reads) and unlocks every theme whose
    /// threshold the sum reaches. Thresholds of 0 unlock themes 0 and 1 on every call; with 120
    /// stars themes 0 to 3 unlock, since 118 &lt;= 120 &lt; 180.
    /// </summary>
    void CheckToUnlock()
    {
        int totalNo = 0;
        for(int i_Level = 0; i_Level <= 100; i_Level++)
        {
            totalNo = GameData.GetCurrentLevelStar(i_Level) + totalNo;
        }
        for(int i_Theme = 0; i_Theme < noOfStarToHave_TS.Length; i_Theme++)
        {
            if(totalNo >= noOfStarToHave_TS[i_Theme])
            {
                GameData.UnlockTheme(i_Theme);
            }
        }
    }

    public void OnQuestion_TS()
    {
        for (int i = 0; i < starRequireTxt.Length; i++)
        {
            starRequireTxt[i].text = noOfStarToHave_TS[CurrentthemeIndex] + string.Empty;
        }
        ShowPanel(what_TS);
      
    }

    /// <summary>
    /// Closes the open popup first, because OnBuy_TS opens a new one and last_Panel tracks only
    /// one.
    /// </summary>
    public void OnBuyUsing_QPanel()
    {
        if (last_Panel != null)
        {
            OnClosePopUp();
        }
        OnBuy_TS();
    }

    /// <summary>
    /// Uses &gt;=, so exact coins are enough: 14500 coins buy theme 3 and leave 0. The coins are
    /// deducted and the theme unlocked before the view and texts refresh.
    /// </summary>
    public void OnBuy_TS()
    {
        if(GameData.GetCoins() >= price_TS[CurrentthemeIndex])
        {
            GameData.SetCoins(GameData.GetCoins() - price_TS[CurrentthemeIndex]);
            GameData.UnlockTheme(CurrentthemeIndex);
            UpdateCurrency();
            CheckThemeLock();
            ShowPanel(successUnlockTS_Panel);
        }
        else
        {
            ShowPanel(NotEnoughCoins_Panel);
        }
    }

    public void OnHS()
    {
        OnClick();
        DeTweenMenu();
        Invoke("TweenHS", 0.5f);
    }

    public void OnHS_Back()
    {
        OnClick();
        DeTweenHS();
        Invoke("TweenMenu", 0.5f);
    }

    public void OnNextHS()
    {
        if (currentHorseIndex < 5)
        {
            currentHorseIndex++;
            CheckHSIndex();
        }
    }

    public void OnPreHS()
    {
        if (currentHorseIndex > 1)
        {
            currentHorseIndex--;
            CheckHSIndex();
        }

    }

    /// <summary>
    /// Example: slot 2 on tab 2 is horse 7 at 6000; with 7000 coins the horse unlocks and 1000
    /// remain. The success popup opens before the purchase is applied, and CheckHSIndex then swaps
    /// the lock for the select button.
    /// </summary>
    public void OnHorseBuy()
    {
        int thisIndex = currentHorseIndex + ((currentHorseSet - 1) * 5);
        if (GameData.GetCoins() >= price_HS[thisIndex])
        {
            ShowPanel(Succes_HS_Unlock_Panel);
            GameData.SetCoins(GameData.GetCoins() - price_HS[thisIndex]);
            GameData.UnlockHorse(thisIndex);
            CheckHSIndex();
            UpdateCurrency();
        }
        else
        {
            ShowPanel(NotEnoughCoins_Panel);
        }
    }

    /// <summary>
    /// Saves the flat index as the current horse. When the scene came from "Com", the mark is reset
    /// to "Menu" and the game loads directly; otherwise the level view opens after 0.25 seconds.
    /// </summary>
    public void OnLevelSel()
    {
        int thisIndex = currentHorseIndex + ((currentHorseSet - 1) * 5);
        GameData.SetCurrentHorse(thisIndex);
        if (GameData.GetComeFrom() == "Com")
        {
            DeTweenHS();
            OnClick();
            GameData.SetComeFrom("Menu");
            StartCoroutine(LoadGame());
        }
        else 
        {
            OnClick();
            DeTweenHS();
            Invoke("TweenLS", 0.25f);
        }
    }    

    /// <summary>
    /// Going back from levels returns to the horse view, not to the main menu.
    /// </summary>
    public void OnLevelSelBack()
    {
        OnClick();
        DeTweenLS();
        Invoke("TweenHS", 0.5f);
    }

    public void OnPlay()
    {
        OnClick();
        StartCoroutine(LoadGame());
    }
    #endregion

    #region PopUp System

    /// <summary>
    /// Every popup needs a child named "PanelT" with an Animator; otherwise Transform.Find returns
    /// null and the next access throws. The panel is recorded in last_Panel so Escape and
    /// OnClosePopUp know what is open.
    /// </summary>
    void ShowPanel(GameObject toActivePanel)
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowExitMoreGame1();
        }
        GameObject toAnim = toActivePanel.transform.Find("PanelT").transform.gameObject;
        toAnim.GetComponent<Animator>().SetTrigger("In");

        last_Panel = toActivePanel;
    }
    /// <summary>
    /// With nothing recorded, every panel in allPopUps gets the "Out" trigger, so a close still
    /// works after last_Panel was lost. last_Panel is cleared in both cases.
    /// </summary>
    public void OnClosePopUp()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAllHouseAds();
        }
        if (last_Panel)
            {
            GameObject toAnim = last_Panel.transform.Find("PanelT").transform.gameObject;
            toAnim.GetComponent<Animator>().SetTrigger("Out");
        }
        else
        {
            HideAllPopUp();  
        }
        last_Panel = null;
    }

    /// <summary>
    /// Each entry of allPopUps needs the same "PanelT" child that ShowPanel expects.
    /// </summary>
    void HideAllPopUp()
    {
        for(int i = 0; i < allPopUps.Length; i++)
        {
            GameObject toAnim = allPopUps[i].transform.Find("PanelT").transform.gameObject;
            toAnim.GetComponent<Animator>().SetTrigger("Out");
        }
    }

    public void OnYEs_Exit()
    {
        Application.Quit();
    }
    #endregion

    #region Sign In Out
    /// <summary>
    /// In the Editor the success callback runs at once, so the horse unlock can be tried without a
    /// real sign-in; elsewhere the unlock waits for a call to OnCallBackSignWithFacebook or
    /// CallBackSignInFacebook.
    /// </summary>
    public void OnFacebookSignIn()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.SignInFacebook();
        }
        if (Application.isEditor)
        {
            OnCallBackSignWithFacebook();
        }
    }

    public void OnGoogleSignIn()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.SignInGoogle();
        }
        if (Application.isEditor)
        {
            OnCallBackSignWithGoogle();
        }
    }

    /// <summary>
    /// Facebook sign-in rewards horse 3; the check keeps a repeated callback from showing the
    /// success popup again.
    /// </summary>
    public void CallBackSignInFacebook()
    {
        if (!GameData.IsHorseUnlock(3))
        {
            GameData.UnlockHorse(3);
            CheckHSIndex();
            ShowPanel(Succes_HS_Unlock_Panel);
        }
    }

    /// <summary>
    /// Google sign-in rewards horse 2, and only the first time, for the same reason.
    /// </summary>
    public void CallBackSignInGoogle()
    {
        if (!GameData.IsHorseUnlock(2))
        {
            GameData.UnlockHorse(2);
            CheckHSIndex();
            ShowPanel(Succes_HS_Unlock_Panel);
        }
    }

    #endregion

    /// <summary>
    /// Polls for Escape every frame through CheckExitEvent.
    /// </summary>
    private void Update()
    {
        CheckExitEvent();
    }

    /// <summary>
    /// Same close path as a second Escape in CheckExitEvent: stop the typing text, close the
    /// prompt, restore the previous popup.
    /// </summary>
    public void CloseExit()
    {
        if (exitRateTxt_Routine != null)
        {
            StopCoroutine(exitRateTxt_Routine);
        }
        // OnClosePopUp clears last_Panel, so the panel that was open before the exit prompt is
        // restored afterwards. That way Escape and closing keep working for it.
        OnClosePopUp();
        last_Panel = TempPanel;
    }

    /// <summary>
    /// Escape toggles the exit prompt. If the prompt is the recorded popup it closes; otherwise the
    /// typing text starts and the prompt opens over whatever is open.
    /// </summary>
    void CheckExitEvent()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (last_Panel == exit_Panel)
            {
                if (exitRateTxt_Routine != null)
                {
                    StopCoroutine(exitRateTxt_Routine);
                }
                OnClosePopUp();
                last_Panel = TempPanel;
            }
            else
            {
                // Remembers the panel that was open beneath the exit prompt, none if no popup was
                // open, so closing the prompt can return to it.
                TempPanel = last_Panel;
                exitRateTxt_Routine = StartCoroutine(AnimateRateTxt_Exit());
                ShowPanel(exit_Panel);
            }
        }
    }

    /// <summary>
    /// Types the message one character every 0.05 seconds into every rateAnim_Txt, about 2 seconds
    /// for its 40 characters. The loop runs up to i equal to the length so the last step shows the
    /// whole message; Substring(0, 0) gives an empty first frame.
    /// </summary>
    IEnumerator AnimateRateTxt_Exit()
    {
        string feed = "Feedback will support us to improve Game";
        for (int i = 0; i <= feed.Length; i++)
        {
            for (int k = 0; k < rateAnim_Txt.Length; k++)
            {
                rateAnim_Txt[k].text = feed.Substring(0, i);  
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Asks for an interstitial, then shows the loading page and fills it in 101 steps from 0% to
    /// 100% before loading the "InGame" scene. Each step waits 0.01 seconds, which in practice is
    /// at least one frame, so the fill takes a second or more.
    /// </summary>
    IEnumerator LoadGame()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowInterestitial();
        }
        yield return new WaitForSeconds(0.2f);
        // The bar is reset before the page is shown so that a previous fill never flashes.
        progressBar_LP.fillAmount = 0.0f;
        loading_Page.SetActive(true);
        for (int i = 0; i <= 100; i++)
        {
            progressBar_LP.fillAmount = i / 100f;
            for (int k = 0; k < loadingInt_LP.Length; k++)
            {
                loadingInt_LP[k].text = string.Empty + i + "%";
            }
          
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.2f);
        SceneManager.LoadScene("InGame");
    }

    void AnimateIn(GameObject obj)
    {
        obj.GetComponent<Animator>().SetTrigger("In");
    }
    void AnimateOut(GameObject obj)
    {
        obj.GetComponent<Animator>().SetTrigger("Out");
    }

    /// <summary>
    /// Spawns the "Click" prefab from Resources and moves it to the main camera when one exists;
    /// without one it stays where the prefab puts it.
    /// </summary>
    void OnClick()
    {
        GameObject click = Instantiate(Resources.Load("Click")) as GameObject;
        if(Camera.main)
        click.transform.position = Camera.main.transform.position;
    }
    #endregion

    #region SignIn SignOut
    /// <summary>
    /// Toggles Google sign-in and swaps the button sprite at once to the expected state;
    /// CallBackSignIn later sets it from the real connection state.
    /// </summary>
    public void CheckSignIn()
    {
        if (JAllCalls.instance)
        {
            if (JAllCalls.instance.IsConnectedWithGoogle())
            {
                JAllCalls.instance.SignOutGoogle();
                signBtn.sprite = signIn_Sp;
            }
            else
            {
                JAllCalls.instance.SignInGoogle();
                signBtn.sprite = signOut_Sp;
            }
        }
    }

    public void CallBackSignIn()
    {
        if (JAllCalls.instance)
        {
            if (JAllCalls.instance.IsConnectedWithGoogle())
            {
                signBtn.sprite = signOut_Sp;
              
            }
            else
            {
                signBtn.sprite = signIn_Sp;
            }
        }
    }
    #endregion

    #region MoreGame, Share, ReateUs, LoginSign, ShowAds

    public void OnMoreGame()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowMoreGames();
        }
    }

    public void Share()
    {
        if (JFacebook.instance)
        {
            JFacebook.instance.PostMsg();
        }
    }

    public void Rate()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.OnRate();
        }
    }
    void ShowCBigAd()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowBigAd();
        }
    }
    public void OnLeaderBoard()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowLeaderboard();
        }
    }

    public void OnAchievements()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowAchievement();
        }
    }

    /// <summary>
    /// With countSBig at 0 or at 4 and above, a big ad shows at once; for 1, 2 and 3, a "menu" ad
    /// is scheduled 2 to 2.45 seconds later. The counter rises after either branch.
    /// </summary>
    void ShowAdvanceAd()
    {
        if(countSBig == 0 || countSBig >= 4)
        {
            ShowCBigAd();
        }else
        {
            StartCoroutine(ShowAd("menu", 2f, 2.45f));
        }
        countSBig ++;
    }
    /// <summary>
    /// Waits a random time between xval and yval, then passes the location label and the same range
    /// to ShowAdAt. Nothing happens if JAllCalls.instance is missing when the wait ends.
    /// </summary>
    IEnumerator ShowAd(string at, float xval, float yval)
    {
        yield return new WaitForSeconds(Random.Range(xval, yval));
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowAdAt(at, xval, yval);
        }
    }
    void ShowBanner()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowBanner();
        }
    }
    void HideBanner()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideBanner();
        }
    }
    #endregion

    #region Video For RewardManger

    /// <summary>
    /// WatchToGetCoins and OnWatchToGetCoins do the same thing: each records "Coins" before the
    /// video, so the callback adds 500 coins.
    /// </summary>
    public void WatchToGetCoins()
    {
        rewardType = "Coins";
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowRewardedVideo();
        }
    }

    public void OnWatchToGetCoins()
    {
        rewardType = "Coins";
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowRewardedVideo();
        }
    }

    public void WatchToUnlockHorse()
    {
        // Records the flat index of the horse shown now, for OnCallBackVideo to unlock.
        currentHorseToUnlock = currentHorseIndex + ((currentHorseSet - 1) * 5);
        rewardType = "Horse";
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowRewardedVideo();
        }
    }

    public void WatchToUnlockLevel(int levelToUnlock)
    {
        rewardType = "Level";
        currentLevelToUnlock = levelToUnlock;
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowRewardedVideo();
        }
    }

    /// <summary>
    /// Grants the reward recorded by the last Watch call. Coins adds 500 and refreshes the texts.
    /// Horse unlocks the captured index and redraws the horse view. Level unlocks the level and
    /// makes every LevelButton in the scene recheck its lock.
    /// </summary>
    public void OnCallBackVideo()
    {
        switch (rewardType)
        {
            case "Coins":
                GameData.SetCoins(GameData.GetCoins() + 500);
                UpdateCurrency();
                ShowPanel(successGetCoins_Panel);
                break;
            case "Horse":
                GameData.UnlockHorse(currentHorseToUnlock);
                CheckHSIndex();
                ShowPanel(successUnlockHorse_Panel);
                break;
            case "Level":
                GameData.UnlockLevel(currentLevelToUnlock);
                ShowPanel(successUnlockLevel_Panel);
                LevelButton[] toLocks =  FindObjectsOfType<LevelButton>();
                foreach (LevelButton each in toLocks)
                {
                    each.CheckLock();
                }
                break;
        }
    }

    #endregion

    #region DailyRewardManager

    public void OnClaimDailyReward()
    {
        
    }

    #endregion

    #region CallBacksManager

    public void OnCallBackSignWithFacebook()
    {
        CallBackSignInFacebook();
    }

    /// <summary>
    /// Updates the sign-in sprite from the connection state, then grants horse 2 if it is still
    /// locked.
    /// </summary>
    public void OnCallBackSignWithGoogle()
    {
        CallBackSignIn();
        CallBackSignInGoogle();
    }
    #endregion

    #region JInAppScript

    /// <summary>
    /// Item numbers passed to PurchaseItem match the cases in OnCallBackPurchasedItem: 1 for no
    /// ads, 2 for all horses, 3 for all levels, and 4 and 5 for coin packs.
    /// </summary>
    public void OnNoAds()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(1);
        }
    }

    public void OnUnlockAllHorse()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(2);
        }
    }

    /// <summary>
    /// Item 4 is answered in OnCallBackPurchasedItem by OnCallBack30000Get, which adds 30000 coins.
    /// </summary>
    public void On300000Coins()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(4);
        }
    }

    /// <summary>
    /// Item 5 is answered by OnCallBack600000Get, which adds 60000 coins.
    /// </summary>
    public void On600000Coins()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(5);
        }
    }

    public void UnlockALlLevels()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(3);
        }
    }

    /// <summary>
    /// Unlocks flat indices 0 to 15, which covers every horse reachable with three tabs of five.
    /// The view refresh and popup run inside the loop, so they repeat on each pass and last_Panel
    /// ends as succAllHorseUnlock_Panel.
    /// </summary>
    public void OnCallBackUnlockAllHorse()
    {
        for (int i = 0; i < 16; i++)
        {
            GameData.UnlockHorse(i);
            CheckHSIndex();
            ShowPanel(succAllHorseUnlock_Panel);
        }
    }

    /// <summary>
    /// The popup opens before the coins are added; UpdateCurrency then shows the new total.
    /// </summary>
    public void OnCallBack30000Get()
    {
        ShowPanel(succGet_30000Coins_Panel);
        GameData.SetCoins(GameData.GetCoins() + 30000);
        UpdateCurrency();
    }

    public void OnCallBack600000Get()
    {
        ShowPanel(succGet_60000Coins_Panel);
        GameData.SetCoins(GameData.GetCoins() + 60000);
        UpdateCurrency();
    }
    public void OnCallBackPurchasedItem(int itemNo)
    {
        switch (itemNo)
        {
            // Item 1 needs no change to the menu here.
            case 1: //RemoveAds
                break;
            case 2: //UnlockAllHorse
                OnCallBackUnlockAllHorse();
                break;
            case 3://UnlockAllLevels
                OnCallBackUnlockAllLevels();
                break;
            case 4://30000Coins
                OnCallBack30000Get();
                break;
            case 5://60000Coins
                OnCallBack600000Get();
                break;
        }
    }

    /// <summary>
    /// Unlocks levels 0 to 49, then makes every LevelButton now in the scene recheck its lock, so
    /// buttons already on screen update.
    /// </summary>
    void OnCallBackUnlockAllLevels()
    {
        for (int i = 0; i < 50; i++)
        {
            GameData.UnlockLevel(i);
        }
        LevelButton[] toLocks = FindObjectsOfType<LevelButton>();
        foreach (LevelButton each in toLocks)
        {
            each.CheckLock();
        }
    }
}
#endregion
