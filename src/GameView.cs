/*
 * Driving controls screen: every collected button reports both press and release, and each named
 * control maps to a ViewEvent sent with true on press and false on release. The three brake and
 * three throttle buttons share the Brake and Throttle events, so the receiver cannot tell which
 * one was pressed. Clicks go through HandButton, where only btnPause acts. UpdateImgFull scales a
 * value onto the boost bar.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameView : ViewMono
{
    #region 按钮名称声明
    public const string btnSteerLeft = "btnSteerLeft";//向左的按钮
    public const string btnSteerRight = "btnSteerRight";//向右的按钮
    public const string btnFull = "btnFull";//加速按钮
    public const string btnBrakeW = "btnBrakeW";
    public const string btnThrottleW = "btnThrottleW";
    public const string btnBrakeG = "btnBrakeG";
    public const string btnThrottleG = "btnThrottleG";
    public const string btnThrottleA = "btnThrottleA";
    public const string btnBrakeA = "btnBrakeA";
    public const string btnHorn = "btnHorn";//响号按钮
    public const string btnCamera = "btnCamera";//镜头切换
    #endregion

    #region 组件声明
    private Image imgFull;//加速条
    #endregion

    #region 方法
    /// <summary>
    /// 初始化组件
    /// </summary>
    protected override void InitPanel()
    {
        // Runs inside the base Awake after the dictionaries are filled, so ButtonDict already
        // holds every btn-prefixed button here.
        base.InitPanel();//访问父类的InitPanel方法
        //为按钮添加按住和松开的处理
        foreach (var item in ButtonDict.Values)
        {
            // Every collected button gets this, including btnPause. SendHoldEvent has no case for
            // btnPause, so only its click in HandButton has an effect.
            EventTriggerListener etl = item.gameObject.AddComponent<EventTriggerListener>();
            etl.onDown = OnDown;
            etl.onUp = OnUp;
        }
        // Cached once; the indexer throws if the hierarchy has no image named imgFull.
        imgFull = ImgDict["imgFull"];

    }
    #region 按住执行ViewEvent事件，松开取消
    private void SendHoldEvent(GameObject go, bool b)
    {
        // Matches on the GameObject name, so a renamed button silently stops sending; each case
        // repeats the null check because no listener may be attached when a press arrives.
        switch (go.name)
        {
            case btnSteerLeft:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Left, b);
                }
                break;
            case btnSteerRight:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Right, b);
                }
                break;
            case btnFull:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Full, b);
                }
                break;
            case btnBrakeW:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Brake, b);
                }
                break;
            case btnThrottleW:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Throttle, b);
                }
                break;
            case btnBrakeG:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Brake, b);
                }
                break;
            case btnThrottleG:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Throttle, b);
                }
                break;
            case btnThrottleA:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Throttle, b);
                }
                break;
            case btnBrakeA:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Brake, b);
                }
                break;
            case btnHorn:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.Horn, b);
                }
                break;
            case btnCamera:
                if (OnSendMessage != null)
                {
                    OnSendMessage(ViewEvent.CameraChange, b);
                }
            break;

        }
    }
    /// <summary>
    /// Release and press both route through SendHoldEvent; only the flag differs, true while the
    /// button is held.
    /// </summary>
    private void OnUp(GameObject go)
    {
        SendHoldEvent(go, false);
    }

    private void OnDown(GameObject go)
    {
        SendHoldEvent(go, true);
    }
    #endregion
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }
    #endregion
    #region 实时更改加速条大小的方法
    public void UpdateImgFull(float f)
    {
        // Maps 0..10 onto the 0..1 fill range, e.g. 7 gives 0.7; Unity clamps fillAmount, so
        // values above 10 show a full bar.
        imgFull.fillAmount = f * 0.1f;
    }
    #endregion


    protected override bool HandButton(GameObject btn)
    {

        // The base returns true when nobody listens to OnSendMessage, which keeps the unguarded
        // call below from running on null.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
        }
        // Always reports the click as handled.
        return true;

    }
    #endregion
}
