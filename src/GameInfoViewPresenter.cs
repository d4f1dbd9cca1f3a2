using System;
using UnityEngine;

/// <summary>
/// 游戏信息: shows the run from GameModel every frame.
/// </summary>
public class GameInfoViewPresenter : PresenterMono<GameInfoView>
{
    public const float TimeWarning = 10;//少于这个秒数时间背景变红

    private int shownScore = -1;

    private void Start()
    {
        // The even types are timed and show the time left.
        view.ShowTimeOrDisantce(GameModel.Type % 2 == 0);
    }

    private void Update()
    {
        view.Time = Math.Max(0, (int)GameModel.TimeLeft);
        view.Distance = Math.Max(0, GameModel.FinishKm - GameModel.Distance);
        view.CurrentSpeed = GameModel.Speed;
        view.Gear = GameModel.Gear;
        if (GameModel.Score != shownScore)
        {
            shownScore = GameModel.Score;
            view.Score = shownScore;
        }
        view.HighSpeedOnce = GameModel.HighOnce;
        view.ShowOrHideHighSpeed(GameModel.HighOnce > 0);
        view.ImgTimeBgColor = GameModel.TimeLeft < TimeWarning ? Color.red : Color.white;
    }
}
