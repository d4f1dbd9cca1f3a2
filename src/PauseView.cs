/*
 * Pause menu with confirmation sub-panels: the quit, restart and settings buttons only reveal
 * imgQuit, imgRestart or imgSet, and the matching No and Close buttons hide them again. Confirming
 * sends LoadScene with true for quit and false for restart, and the remaining buttons send their
 * ViewEvents. The two dropdowns report their selected index as ControlChange and CameraChange, and
 * UpdatePauseInfo formats the run's figures.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono
{
    #region 属性声明
    /// <summary>
    /// Both must be assigned in the inspector; Awake uses them before anything else.
    /// </summary>
    public Dropdown dropCamera;//左右摄像头视角切换
    public Dropdown dropControl;//控制器切换
    #endregion

    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        // Assigning a fresh event discards any listeners set in the inspector, so only
        // DropCameraChange reacts to the camera dropdown.
        Dropdown.DropdownEvent de = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de;
        de.AddListener(DropCameraChange);
        Dropdown.DropdownEvent de1 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = de1;
        de1.AddListener(DropControlChange);
        // Added last so the dictionaries and dropdown hooks already exist when the presenter
        // arrives.
        gameObject.AddComponent<PauseViewPresenter>();
    }
    #endregion
    #region ButtonEvent
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnResume":
                // Resuming is left to the receiver; this view does not hide itself or change the
                // time scale.
                OnSendMessage(ViewEvent.Resume, null);
                break;
            case "btnShowQuit":
                ShowQuit();
                break;
            case "btnShowRestart":
                ShowRestart();
                break;
            case "btnShowSet":
                ShowSet();
                break;
            case "btnNoQuit":
                BtnNoQuit();
                break;
            case "btnYesQuit":
                OnSendMessage(ViewEvent.LoadScene,true);
                break;
            case "btnYesRestart":
                OnSendMessage(ViewEvent.LoadScene,false);
                break;
            case "btnNoRestart":
                BtnNoRestart();
                break;
            case "btnMirrors":
                OnSendMessage(ViewEvent.Mirrors, null);
                break;
            case "btnSound":
                OnSendMessage(ViewEvent.Sound, null);
                break;
            case "btnCloseSet":
                BtnCloseSet();
                break;
            case "btnTG":
                OnSendMessage(ViewEvent.Game1, null);
                break;
                case "btnLevel":
                OnSendMessage(ViewEvent.Level, null);
                break;
                case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
        }
        return true;
    }
    #endregion

    #region 下拉菜单切换事件
    //控制器切换事件
    public void DropControlChange(int i)
    {
        // Sends the zero-based option index chosen in the dropdown.
        OnSendMessage(ViewEvent.ControlChange, i);
    }
    //左右镜头切换
    public void DropCameraChange(int i)
    {
        OnSendMessage(ViewEvent.CameraChange, i);
    }
    #endregion
    #region 设置界面更新
    public void UpdateMirrors(string str)
    {
        TextDict["txtMirrors"].text = str;
    }
    public void UpdateSound(string str)
    {
        TextDict["txtSound"].text = str;
    }
    #endregion
    #region 重新开始和退出界面的显示和隐藏
    public void ShowQuit()
    {
        ImgDict["imgQuit"].gameObject.SetActive(true);
    }
    public void ShowRestart()
    {
        ImgDict["imgRestart"].gameObject.SetActive(true);
    }
    public void ShowSet()
    {
        ImgDict["imgSet"].gameObject.SetActive(true);
    }
    public void BtnNoQuit()
    {
        ImgDict["imgQuit"].gameObject.SetActive(false);
    }
    public void BtnNoRestart()
    {
        ImgDict["imgRestart"].gameObject.SetActive(false);
    }
    public void BtnCloseSet()
    {
        ImgDict["imgSet"].gameObject.SetActive(false);
    }
    #endregion
    #region 暂停界面的显示
    public void UpdatePauseInfo(int score,float dis,
        int miss,float high)
    {
        TextDict["txtScore"].text = score.ToString();
        // Format 0.0 always keeps one decimal, e.g. 3.46 becomes 3.5KM and 4 becomes 4.0KM.
        TextDict["txtDistance"].text = dis.ToString("0.0") + "KM";
        TextDict["txtMiss"].text = miss.ToString();
        // Keys must match the hierarchy names exactly, including the spelling txtHightSpeed.
        TextDict["txtHightSpeed"].text = high.ToString("0.0") + "SEC";

    }
    #endregion
}
