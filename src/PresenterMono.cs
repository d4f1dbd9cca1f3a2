/*
 * Base of the presenters that bind to a view of type T on the same GameObject. Awake points the
 * view's OnSendMessage at OnViewEvent, so every view event reaches the subclass override. What the
 * override does not handle comes down here for store pages, social UI and the rewarded ad. The
 * static ChangeSetting and ShowSettings let SetView's and PauseView's presenters share settings:
 * the first changes GameModel and says whether it handled the event, and the second copies
 * GameModel back into the view.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Base of the presenters. On Awake it takes the view on its object and receives its events; the
/// events that several views send are done here, each presenter overrides OnViewEvent for its own.
/// </summary>
public class PresenterMono<T> : MonoBehaviour where T : ViewMono
{
    #region 地址
    public const string RateUrl = "https://store.example.com/app/rate";
    public const string ShareUrl = "https://store.example.com/app/share";
    public const string Game1Url = "https://store.example.com/app/game1";
    public const string Game2Url = "https://store.example.com/app/game2";
    public const string AdPlacement = "rewardedVideo";
    #endregion

    protected T view;

    protected virtual void Awake()
    {
        // If T is not on this object, view is null and the next line throws; a subclass that
        // overrides Awake must call this one first.
        view = GetComponent<T>();
        view.OnSendMessage = OnViewEvent;
    }

    #region 公共的事件
    protected virtual void OnViewEvent(ViewEvent ve, object o)
    {
        // There is no default, so an event that none of these cases name has no effect.
        switch (ve)
        {
            case ViewEvent.Rate:
                Application.OpenURL(RateUrl);
                break;
            case ViewEvent.Share:
                Application.OpenURL(ShareUrl);
                break;
            case ViewEvent.Game1:
                Application.OpenURL(Game1Url);
                break;
            case ViewEvent.Game2:
                Application.OpenURL(Game2Url);
                break;
            case ViewEvent.Rank:
                Social.ShowLeaderboardUI();
                break;
            case ViewEvent.Level:
            case ViewEvent.Achievement:
                Social.ShowAchievementsUI();
                break;
            case ViewEvent.FreeCoins:
                Advertisement.Show(AdPlacement, new ShowOptions { resultCallback = OnAdResult });
                break;
        }
    }

    private void OnAdResult(ShowResult result)
    {
        // Only a finished ad pays; Skipped and Failed give nothing.
        if (result == ShowResult.Finished)
        {
            GameModel.Coins += GameModel.FreeCoinsReward;
            FindObjectOfType<TipViewPresenter>().Show("+" + GameModel.FreeCoinsReward + " coins");
        }
    }
    #endregion

    #region 设置(SetView与PauseView共用)
    /// <summary>
    /// Sound, Mirrors, CameraChange and ControlChange as SetView and PauseView send them. False
    /// for any other event.
    /// </summary>
    protected static bool ChangeSetting(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                // Sound and Mirrors flip regardless of o, while the dropdown events unbox o as int
                // and throw InvalidCastException for anything else.
                GameModel.Sound = !GameModel.Sound;
                AudioListener.volume = GameModel.Sound ? 1 : 0;
                return true;
            case ViewEvent.Mirrors:
                GameModel.Mirrors = !GameModel.Mirrors;
                return true;
            case ViewEvent.CameraChange:
                GameModel.Camera = (int)o;
                return true;
            case ViewEvent.ControlChange:
                GameModel.Control = (int)o;
                return true;
        }
        return false;
    }

    protected static void ShowSettings(Action<string> updateSound, Action<string> updateMirrors, Dropdown dropCamera, Dropdown dropControl)
    {
        updateSound(GameModel.Sound ? SetView.on : SetView.off);
        updateMirrors(GameModel.Mirrors ? SetView.on : SetView.off);
        dropCamera.value = GameModel.Camera;
        dropControl.value = GameModel.Control;
    }
    #endregion
}
