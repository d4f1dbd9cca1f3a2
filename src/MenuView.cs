/*
 * Start menu: each button click is turned into a ViewEvent with no payload, and the Play button
 * also hides this menu after sending Next. The presenter is attached in Start rather than Awake,
 * and panel setup resets the time scale.
 */
using UnityEngine;
/// <summary>
/// 游戏初始菜单界面
/// </summary>
public class MenuView : ViewMono
{
    #region 按钮名称声明
    public const string btnMore = "btnMore";//更多游戏
    public const string btnPlay = "btnPlay";//开始游戏
    public const string btnExit = "btnExit";//退出游戏
    public const string btnRate = "btnRate";//评星按钮
    public const string btnShare = "btnShare";//分享按钮
    public const string btnRank = "btnRank";//排行按钮
    public const string btnLevel = "btnLevel";//成就按钮
    public const string btnSet = "btnSet";//设置按钮
    public const string btnGetFree = "btnGetFree";//获得免费金币奖励
    public const string btnGame1 = "btnGame1";//跳转另一个游戏
    public const string txtTickets = "txtTickets";
    #endregion

    #region 方法
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
    }
    #endregion
    #region Start方法
    /// <summary>
    /// Start方法中添加Presenter类的脚本
    /// </summary>
    private void Start()
    {
        // Start runs after this object's Awake, so the dictionaries are filled before the
        // presenter arrives.
        gameObject.AddComponent<MenuViewPresenter>();
    }
    #endregion
    #region InitPanel方法
    protected override void InitPanel()
    {
        base.InitPanel();
        // Resetting to 1 means the game runs at normal speed whenever this menu initializes, even
        // if an earlier screen froze time by setting it to 0.
        Time.timeScale = 1;
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// 处理按钮的点击事件
    /// </summary>
    /// <param name="btn">传入的是点击的按钮</param>
    /// <returns></returns>
    protected override bool HandButton(GameObject btn)
    {

        // True here means no listener is attached, so the click is dropped.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            case btnPlay:
                OnSendMessage(ViewEvent.Next, null);
                // Hides only the menu's own ViewObject; showing the next screen is left to the
                // receiver of Next.
                ViewObject.SetActive(false);
                break;
            case btnExit:
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share, null);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
                break;
            case btnSet:
                OnSendMessage(ViewEvent.Set, null);
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case btnGame1:
                OnSendMessage(ViewEvent.Game1, null);
                break;
        }
        return true;
    }
    #endregion

    #endregion
}
