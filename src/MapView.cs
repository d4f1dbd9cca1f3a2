/*
 * Map and route selection screen with two steps: imgScene lists the maps and imgType lists the
 * display types, and ShowImgType and ShowImgScene swap between them. Clicks on map, type and lock
 * buttons send their index as the payload, while play, next, back and free-coin buttons send
 * events without data. Setters update prices, scores, lock overlays and coins, and the SetMap
 * methods move highlight images onto the chosen button. Showing the panel hides carContatiner and
 * hiding it brings it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapView : ViewMono
{
    #region 按钮名称声明
    public const string btnMap0 = "btnMap0";//地图一
    public const string btnMap1 = "btnMap1";//地图二
    public const string btnType0 = "btnType0";//显示类型地图一
    public const string btnType1 = "btnType1";//显示类型地图一
    public const string btnType2 = "btnType2";//显示类型地图二
    public const string btnType3 = "btnType3";//显示类型地图二
    public const string btnPlay = "btnPlay";//开始游戏
    public const string btnNext = "btnNext";//下一步
    public const string btnBack = "btnBack";//返回主界面
    public const string btnBack1 = "btnBack1";//返回地图选择 
    public const string btnLocked0 = "btnLocked0";//地图一是否锁定
    public const string btnLocked1 = "btnLocked1";//地图二是否锁定
    public const string btnGetFree = "btnGetFree";//获得免费金币奖励
    public const string btnGetFreeCoins = "btnGetFreeCoins";//获得免费金币奖励
    #endregion

    #region 属性声明
    /// <summary>
    /// Assigned in the inspector; must not be null, since ShowPanel and HidePanel use it unguarded.
    /// </summary>
    public GameObject carContatiner;
    #endregion

    #region Awake事件
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<MapViewPresenter>();
    }
    #endregion
    #region 显示隐藏时车的隐藏和上一次选择的具体车体
    public override void ShowPanel()
    {
        base.ShowPanel();
        // The car display is hidden while this screen is up and restored by HidePanel.
        carContatiner.SetActive(false);
    }
    public override void HidePanel()
    {
        base.HidePanel();
        carContatiner.SetActive(true);
    }
    #endregion
    #region 按钮的点击事件
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnMap0:
                // The index sent matches the digit in the button name, so btnMap1 sends 1.
                OnSendMessage(ViewEvent.SelectedMap, 0);
                break;
            case btnMap1:
                OnSendMessage(ViewEvent.SelectedMap, 1);
                break;
            case btnType0:
                OnSendMessage(ViewEvent.SelectedType, 0);
                break;
            case btnType1:
                OnSendMessage(ViewEvent.SelectedType, 1);
                break;
            case btnType2:
                OnSendMessage(ViewEvent.SelectedType, 2);
                break;
            case btnType3:
                OnSendMessage(ViewEvent.SelectedType, 3);
                break;
            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene, null);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next, null);
                break;
            case btnBack:
                OnSendMessage(ViewEvent.Back, null);
                break;
            case btnBack1:
                // Handled locally without a message: returns from the type step to the map list.
                ShowImgScene();
                break;
            case btnLocked0:
                OnSendMessage(ViewEvent.Locked, 0);
                break;
            case btnLocked1:
                OnSendMessage(ViewEvent.Locked, 1);
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }
        return true;
    }
    #endregion
    #region 设置背景的高亮图的位置
    public void SetMapBgPos(int i)
    {
        // Builds the key from the index, e.g. 1 gives btnMap1, and moves the highlight to that
        // button's world position; an index without a matching button throws.
        ImgDict["imgMapbg"].rectTransform.position
           = ButtonDict["btnMap" + i].GetComponent<RectTransform>().position;
    }
    #endregion
    #region 设置背景的高亮图的位置
    public void SetMapBg2Pos(int i)
    {
        // Same as SetMapBgPos for the type buttons, indices 0 to 3 as named above.
        ImgDict["imgMapbg2"].rectTransform.position
           = ButtonDict["btnType" + i].GetComponent<RectTransform>().position;
    }
    #endregion
    #region 更新玩家金币
    public void UpdatePlayCoins(int coins)
    {
        TextDict["txtPlayerCoin"].text = coins.ToString();
    }
    #endregion
    #region 设置按钮状态
    //更新导航是否被锁
    public void UpdateImgLocked(int id, bool b)
    {
        // Passing true shows the lock button, which sends ViewEvent.Locked with the id when
        // clicked.
        ButtonDict["btnLocked" + id].gameObject.SetActive(b);
    }
    //更新导航顶替按钮上的金币数
    public void UpdateTextPrice(int id, int price)
    {
        TextDict["txtMapPrice" + id].text = price.ToString();
    }
    //更新导航按钮下方的分数
    public void UpdateTextScore(int id,int score)
    {
        TextDict["txtTypeScore" + id].text = score.ToString();
    }
    //更新图片显示
    public void ShowImgType()
    {
        ImgDict["imgType"].gameObject.SetActive(true);
        ImgDict["imgScene"].gameObject.SetActive(false);
    }
    public void ShowImgScene()
    {
        ImgDict["imgScene"].gameObject.SetActive(true);
        ImgDict["imgType"].gameObject.SetActive(false);
    }
    #endregion
}
