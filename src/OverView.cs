/*
 * Game-over screen: ShowPanel activates it and, one second later, shows the crash image and
 * freezes time, while ShowAtOnce skips the delay and the crash image and goes straight to the
 * summary. Cancel swaps the crash image for the summary image, the menu button reloads build index
 * 0 directly, and other buttons send ViewEvents. UpdateOverInfo writes the final figures.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OverView : ViewMono
{
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<OverViewPresenter>();
    }
    #endregion
    #region 按钮事件
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnCancel":
                btnCancelActive();
                break;
            case "btnFree":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnMenu":
                // Loads the first scene in the build settings without notifying any listener.
                SceneManager.LoadScene(0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnTG":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
        }
        return true;
    }
    #endregion
    #region 显示与隐藏前置图片
    public void btnCancelActive()
    {
        ImgDict["imgCrashed"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
    }
    #endregion
    #region 统一更新分数界面显示
    public override void ShowPanel()
    {
        base.ShowPanel();
        // Invoke counts scaled game time, so the one-second delay only elapses while
        // Time.timeScale is above zero.
        Invoke("Show", 1);
    }
    private void Show()
    {
        ImgDict["imgCrashed"].gameObject.SetActive(true);
        // Freezing time once the crash image is up stops gameplay behind the screen.
        Time.timeScale = 0;
    }
    public void ShowAtOnce()//调用于显示无限游戏界面，与前者不同的是直接显示，为了修复角色中途撞车出现界面跳跃及时间暂停失效的情况
    {
        ViewObject.gameObject.SetActive(true);
        ImgDict["imgCrashed"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
        Time.timeScale = 0;
    }
    public void UpdateOverInfo(int score, int coins, int hightScore,float dis,float miss,float highSpeed)
    {
        TextDict["txtScore"].text = score + "";//将所有增幅值相应显示到text
        TextDict["txtCoins"].text = coins + "";
        TextDict["txtHightScore"].text = hightScore + "";
        // Rounded to one decimal, e.g. 12.36 shows 12.4; miss below is printed unrounded.
        TextDict["txtDistance"].text = Math.Round(dis, 1).ToString();
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = Math.Round(highSpeed, 1).ToString();
    }
    #endregion
}
