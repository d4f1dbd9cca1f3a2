/*
 * Base for the UI views: Awake collects every Button, Text and Image under ViewObject whose
 * GameObject name starts with btn, txt or img into name-keyed dictionaries, wires each button
 * click to the virtual HandButton, then calls InitPanel. Subclasses call base.Awake first and then
 * attach a presenter, and talk to it only through the OnSendMessage delegate. HandButton returning
 * true tells an override to stop; the base does so when no listener is attached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class View
{
}

public class ViewMono : MonoBehaviour
{

    #region 筛选Button和Text的关键字开头声明
    public const string BTN = "btn";
    public const string IMG = "img";
    public const string TXT = "txt";
    #endregion

    public delegate void ViewDelegate(ViewEvent ve,object o=null);

    #region 封装成属性的组件声明
    /// <summary>
    /// The root of the panel; component search, ShowPanel and HidePanel all act on it, so it must
    /// be assigned in the inspector.
    /// </summary>
    [SerializeField]
    protected GameObject ViewObject;
    #endregion

    #region 委托的声明
    public ViewDelegate OnSendMessage;
    #endregion

    #region 字典的声明
    //按钮
    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    //文本框
    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    //图片
    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    #endregion

    #region 组件初始化Awake方法
    protected virtual void Awake()
    {
        // Order matters: the dictionaries are filled before InitPanel so overrides can look up
        // their components.
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }
    #endregion
    #region 初始化面板的方法
    protected virtual void InitPanel()
    {
    }
    #endregion

    #region 筛选与初始化组件的方法
    #region 按钮
    /// <summary>
    /// 在字典中添加建和值
    /// </summary>
    protected virtual void InitButton()
    {
        //获取所有的按钮组件
        Button[] btnArr=ViewObject.transform.GetComponentsInChildren<Button>(true);
        for (int i = 0; i < btnArr.Length; i++)
        {
            //遍历所有的按钮组件，将按钮名称带btn的按钮赋值给实际按钮
            if (btnArr[i].name.StartsWith(BTN))
            {
                // A duplicate name is logged, then Dictionary.Add throws ArgumentException,
                // stopping the rest of the initialization.
                if (ButtonDict.ContainsKey(btnArr[i].name))
                {
                    Debug.LogError(" Button has key");
                }
                // Copying into a local gives each lambda its own button; capturing btnArr[i] would
                // read i after the loop ends.
                Button btn = btnArr[i];
                //为当前的实际按钮添加按钮点击事件
                btnArr[i].onClick.AddListener(()=>HandButton(btn.gameObject));
                //将实际按钮存到按钮字典中
                ButtonDict.Add(btnArr[i].name, btn);
            }
        }
    }
    protected virtual Button GetButton(string key)
    {
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        // Returns null for an unknown name instead of throwing like the indexer.
        return null;
    }

    #endregion
    #region 文本
    /// <summary>
    /// 添加字典文本的组件
    /// </summary>
    protected virtual void InitText()
    {

        // Inactive children count too, so panels hidden at start, like confirmation dialogs, are
        // still registered.
        Text[] txtArr = ViewObject.transform.GetComponentsInChildren<Text>(true);
        for (int i = 0; i < txtArr.Length; i++)
        {
            if (txtArr[i].name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(txtArr[i].name))
                {
                    Debug.LogError(" TextDict has key:" + txtArr[i].name);
                }
                TextDict.Add(txtArr[i].name, txtArr[i]);
            }
        }
    }
    #endregion
    #region 图片
    /// <summary>
    /// 添加字典图片的组件
    /// </summary>
    protected virtual void InitImg()
    {
        Image[] imgArr = ViewObject.transform.GetComponentsInChildren<Image>(true);
        for (int i = 0; i < imgArr.Length; i++)
        {
            // Prefix matching is case-sensitive, so imgFull registers but ImgFull is skipped.
            if (imgArr[i].name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(imgArr[i].name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict.Add(imgArr[i].name, imgArr[i]);
            }
        }
    }
    /// <summary>
    /// 响应按钮的点击的方法
    /// </summary>
    /// <param name="btn">点击的按钮</param>
    /// <returns></returns>
    protected virtual bool HandButton(GameObject btn)
    {
        // No listener means nobody can handle the click, so true tells overrides to return early;
        // false lets them run their switch.
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }
    #endregion
    #endregion

    #region 按钮可用状态
    /// <summary>
    /// 设置Button可用
    /// </summary>
    /// <param name="key">Button名</param>
    /// <param name="flag">是否可用</param>
    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        // Unlike direct indexing, these helpers ignore unknown keys silently.
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }
    /// <summary>
    /// 设置Button是否显示
    /// </summary>
    /// <param name="key"></param>
    /// <param name="flag">是否可显示</param>
    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }
    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }

    }
    /// <summary>
    /// 显示视图
    /// </summary>
    public virtual void ShowPanel()
    {
        // Checking activeSelf first avoids a redundant SetActive call when already shown.
        if (!ViewObject.activeSelf)
        {
            ViewObject.SetActive(true);
        }
    }
    /// <summary>
    /// 隐藏视图
    /// </summary>
    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }


    #endregion

}
