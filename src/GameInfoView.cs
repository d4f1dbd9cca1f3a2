/*
 * Heads-up display for a running game: write-only properties push time, distance, score, speed,
 * gear and top speed into named Text and Image children collected by the base class. Each setter
 * formats its number before showing it, and two methods toggle the top-speed badge and the time
 * block. Awake fills the dictionaries before attaching the presenter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameInfoView : ViewMono
{
    #region 属性声明
    public Color ImgTimeBgColor//封装成属性传递参数更改颜色
    {
        set
        {
            ImgDict["imgTimeBg"].color = value;
        }
    }
    public float Time//更改显示时间数值
    {
        set
        {
            TextDict["txtTime"].text = value.ToString();
        }
    }
    //显示到终点的距离
    public float Distance
    {
        set
        {
            // Rounds to two decimals, so 12.3456 shows as 12.35.
            TextDict["txtDis"].text = Math.Round(value, 2).ToString();
        }
    }
    //分数
    public int Score
    {
        set
        {
            TextDict["txtScore"].text = value.ToString();
            // Turning txtPassScore off and on again makes Unity run its disable and enable cycle
            // on every score change, so anything on it that starts on enable restarts.
            TextDict["txtPassScore"].gameObject.SetActive(false);
            TextDict["txtPassScore"].gameObject.SetActive(true);
        }
    }
    //当前速度
    public float CurrentSpeed
    {
        set
        {
            // The cast truncates toward zero, so 59.9 shows as 59.
            TextDict["txtCurrentSpeed"].text = ((int)value).ToString();
        }
    }
    //当前档位
    public int Gear
    {
        set
        {
            // Gear is zero-based here: a value of 0 is shown as 1.
            TextDict["txtCurrentGear"].text = (value + 1).ToString();
        }
    }
    //刷新最高速度一次
    public float HighSpeedOnce
    {
        set
        {
            TextDict["txtHighSpeed"].text = Math.Round(value, 1).ToString();
        }
    }
    //显示或隐藏刷新的一次最高速
    public void ShowOrHideHighSpeed(bool b)
    {
        if (b)
        {
            if (!ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(true);
            }
        }
        else
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(false);
            }
        }
    }
    //只显示剩余时间或剩余距离
    public void ShowTimeOrDisantce(bool b)
    {
        ImgDict["imgTime"].gameObject.SetActive(b);
    }
    #endregion
    #region Awake方法
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<GameInfoViewPresenter>();
    }
    #endregion
}
