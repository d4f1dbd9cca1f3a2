/*
 * Message popup whose single text field txtMessage is set through UpdateTipMess after the base
 * class collects it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示窗口
/// </summary>
public class TipView : ViewMono
{
    public const string txtMessage = "txtMessage";

    #region Awake方法
    protected override void Awake()
    {
        base.Awake();//调用父类的awake方法
        gameObject.AddComponent<TipViewPresenter>();
    }
    #endregion

    #region 修改内容提示
    /// <summary>
    /// 更改提示的文本内容
    /// </summary>
    /// <param name="message">传进来想要显示的文字</param>
    public void UpdateTipMess(string message)
    {
        // Throws if the hierarchy has no text named txtMessage.
        TextDict[txtMessage].text = message;
    }
    #endregion
}
