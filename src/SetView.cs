/*
 * Settings window: sound and mirror buttons send events and the receiver writes the new state back
 * through UpdateSound and UpdateMirrors, while the dropdowns report control and camera choices as
 * indices. Close hides the whole window directly and ShowSetWindow reopens both the root and its
 * imgSet panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class SetView : ViewMono
{
    #region 按钮名称声明
    public const string btnSound = "btnSound";
    public const string btnMirrors = "btnMirrors";
    public const string btnClose = "btnClose";
    public const string txtSound = "txtSound";
    public const string txtMirrors = "txtMirrors";
    public const string imgSet = "imgSet";
    #endregion
    #region 字段声明
    public const string off = "off";
    public const string on = "on";
    public Dropdown dropCamera;//左右摄像头视角切换
    public Dropdown dropControl;//控制器切换
    #endregion
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        // As in PauseView, a fresh event replaces inspector listeners so only the handlers here
        // fire.
        Dropdown.DropdownEvent de = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de;
        de.AddListener(DropCameraChange);
        Dropdown.DropdownEvent de1 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = de1;
        de1.AddListener(DropControlChange);
        gameObject.AddComponent<SetViewPresenter>();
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
            case btnSound:
                OnSendMessage(ViewEvent.Sound, null);
                 break;
            case btnMirrors:
                OnSendMessage(ViewEvent.Mirrors, null);
                break;
            case btnClose:
                // Deactivates the root directly rather than through HidePanel; ShowSetWindow is
                // the way back.
                ViewObject.SetActive(false);
                break;
        }
        return true;
    }
    #endregion
    #region 下拉菜单切换事件
    //控制器切换事件
    public void DropControlChange(int i)
    {
        OnSendMessage(ViewEvent.ControlChange, i);
    }
    //左右镜头切换
    public void DropCameraChange(int i)
    {
        OnSendMessage(ViewEvent.CameraChange, i);
    }
    #endregion
    #region 设置面板的更新与显示
    public void UpdateSound(string str)
    {
        TextDict[txtSound].text = str;
    }
    public void UpdateMirrors(string str)
    {
        TextDict[txtMirrors].text=str;
    }
    public void ShowSetWindow()
    {
        ViewObject.SetActive(true);
        // Activates the inner imgSet panel as well as the root, so both are visible.
        ImgDict[imgSet].gameObject.SetActive(true);
    }
    #endregion
}
