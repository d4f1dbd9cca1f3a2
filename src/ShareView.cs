/*
 * Dialog with two modes: the quit mode shows Yes and No buttons with the QUIT title, the
 * more-games mode hides them and shows MORE. ShowPanel always opens in quit mode, Yes quits the
 * application, No and Close hide the dialog, and the left and right buttons send Game1 and Game2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareView :ViewMono {
    #region 组件声明
    public const string btnLeft = "btnLeft";
    public const string btnRight = "btnRight";
    public const string btnClose = "btnClose";
    public const string btnYes = "btnYes";
    public const string btnNo = "btnNo";
    public const string txtTitle = "txtTitle";
    #endregion
    #region 属性声明
    public const string QUIT = "QUIT";
    public const string MORE = "MORE";
    #endregion
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShareViewPresenter>();
    }
    #endregion
    #region 显示窗口
    public override void ShowPanel()
    {
        base.ShowPanel();
        // Every opening resets to quit mode; the more-games mode needs HideYesNo after ShowPanel.
        ShowYesNo();
    }
    #endregion
    #region 按钮点击事件
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnLeft:
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case btnRight:
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case btnClose:
                HidePanel();
                break;
            case btnYes:
                // Application.Quit has no effect in the Unity editor.
                Application.Quit();
                break;
            case btnNo:
                HidePanel();
                break;
        }
        return true;
    }
    #endregion
    #region 显示或隐藏YesNo按钮 更改标题显示内容
    public void ShowYesNo()
    {
        SetButtonActive(btnYes, true);
        SetButtonActive(btnNo, true);
        TextDict[txtTitle].text = QUIT;
    }
    public void HideYesNo()
    {
        SetButtonActive(btnYes, false);
        SetButtonActive(btnNo, false);
        TextDict[txtTitle].text = MORE;
    }
    #endregion
    
}
