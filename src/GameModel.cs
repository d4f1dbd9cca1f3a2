using System;

/// <summary>
/// What the presenters share across scenes, and the game's numbers. Nothing is saved to disk.
/// </summary>
public static class GameModel
{
    #region 数值
    /// <summary>
    /// Coins are spent on map prices and paid by ads and by the score at the end of a run.
    /// </summary>
    public const int FreeCoinsReward = 200;//看完广告得到的金币
    public const float TipSeconds = 2;//提示显示的秒数(不受暂停影响)
    public const float RunSeconds = 90;//一局的时间
    public const float FinishKm = 2;//终点的距离
    public const float TopSpeed = 200;//km/h
    public const float HighSpeed = 100;//高速的界限 km/h
    public const float Accel = 30;//油门 km/h每秒
    public const float BrakeDecel = 80;//刹车 km/h每秒
    public const float Drag = 5;//松开时 km/h每秒
    public const float NitroAccel = 40;//加速 km/h每秒
    public const float NitroDrain = 2;//加速条每秒消耗
    public const float GearSpeed = 40;//每档 km/h
    public const float SteerRate = 0.01f;//每 km/h 每秒横向移动
    public const int ScorePerCoin = 10;//多少分换一个金币
    #endregion

    #region 跨场景的状态
    public static int Coins = 500;
    /// <summary>
    /// Indexed by map id, like MapLocked; both arrays must keep the same length.
    /// </summary>
    public static int[] MapPrice = { 0, 1000 };
    public static bool[] MapLocked = { false, true };
    /// <summary>
    /// Two types per map: map m owns types 2m and 2m+1.
    /// </summary>
    public static int[] TypeScore = new int[4];//每个模式的最高分
    public static int Map;
    public static int Type;
    public static bool Sound = true;
    public static bool Mirrors = true;
    public static int Camera;
    public static int Control;
    #endregion

    #region 本局
    public static float Speed;//km/h
    public static float Full;//加速条 0..10
    public static float Distance;//km
    public static float TimeLeft;//秒
    public static float X;//横向位置，超出 -1..1 即撞车
    public static float HighOnce;//这一次高速的秒数
    public static float HighTotal;//高速的总秒数
    public static int Score;
    public static int Gear
    {
        // From 0 to 4, e.g. 130 km/h gives 3, and any speed from 160 km/h up gives 4.
        get { return Math.Min(4, (int)(Speed / GearSpeed)); }
    }
    #endregion
}
