using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏操作: the held drive buttons, the horn, the camera and the pause, and the run itself,
/// driven on Time.deltaTime so that a pause freezes it.
/// </summary>
public class GameViewPresenter : PresenterMono<GameView>
{
    // GameModel.Control 0, 1 and 2 choose the drive buttons ending in W, G and A.
    public const string Layouts = "WGA";
    // Near misses with traffic. This code holds no traffic, so there are none.
    public const int Miss = 0;

    private bool throttle, brake, left, right, full, ended;
    private AudioSource horn;

    private void Start()
    {
        horn = gameObject.AddComponent<AudioSource>();
        GameModel.Speed = 0;
        GameModel.Full = 10;
        GameModel.Distance = 0;
        GameModel.TimeLeft = GameModel.RunSeconds;
        GameModel.X = 0;
        GameModel.HighOnce = 0;
        GameModel.HighTotal = 0;
        GameModel.Score = 0;
        ShowControls();
    }

    /// <summary>
    /// Shows only the throttle and brake of the chosen layout.
    /// </summary>
    public void ShowControls()
    {
        string layout = Layouts[GameModel.Control].ToString();
        foreach (Button btn in GetComponentsInChildren<Button>(true))
        {
            if (btn.name.StartsWith("btnThrottle") || btn.name.StartsWith("btnBrake"))
            {
                btn.gameObject.SetActive(btn.name.EndsWith(layout));
            }
        }
    }

    protected override void OnViewEvent(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Throttle:
                throttle = (bool)o;
                break;
            case ViewEvent.Brake:
                brake = (bool)o;
                break;
            case ViewEvent.Left:
                left = (bool)o;
                break;
            case ViewEvent.Right:
                right = (bool)o;
                break;
            case ViewEvent.Full:
                full = (bool)o;
                break;
            case ViewEvent.Horn:
                if ((bool)o)
                {
                    horn.Play();
                }
                else
                {
                    horn.Stop();
                }
                break;
            case ViewEvent.CameraChange:
                if ((bool)o)
                {
                    GameModel.Camera = 1 - GameModel.Camera;
                    FindObjectOfType<PauseView>().dropCamera.value = GameModel.Camera;
                }
                break;
            case ViewEvent.Pause:
                PauseView pause = FindObjectOfType<PauseView>();
                pause.ShowPanel();
                pause.UpdatePauseInfo(GameModel.Score, GameModel.Distance, Miss, GameModel.HighTotal);
                Time.timeScale = 0;
                break;
            default:
                base.OnViewEvent(ve, o);
                break;
        }
    }

    private void Update()
    {
        if (!ended)
        {
            Drive(Time.deltaTime);
        }
        view.UpdateImgFull(GameModel.Full);
    }

    private void Drive(float dt)
    {
        float accel = brake ? -GameModel.BrakeDecel : throttle ? GameModel.Accel : -GameModel.Drag;
        if (full && GameModel.Full > 0)
        {
            accel += GameModel.NitroAccel;
            GameModel.Full = Math.Max(0, GameModel.Full - GameModel.NitroDrain * dt);
        }
        GameModel.Speed = Math.Clamp(GameModel.Speed + accel * dt, 0, GameModel.TopSpeed);
        GameModel.X += ((right ? 1 : 0) - (left ? 1 : 0)) * GameModel.Speed * GameModel.SteerRate * dt;
        GameModel.Distance += GameModel.Speed * dt / 3600;
        GameModel.TimeLeft -= dt;
        GameModel.Score = (int)(GameModel.Distance * 1000);//一米一分
        if (GameModel.Speed >= GameModel.HighSpeed)
        {
            GameModel.HighOnce += dt;
            GameModel.HighTotal += dt;
        }
        else
        {
            GameModel.HighOnce = 0;
        }
        if (Math.Abs(GameModel.X) > 1)
        {
            End(true);
        }
        else if (GameModel.TimeLeft <= 0 || GameModel.Distance >= GameModel.FinishKm)
        {
            End(false);
        }
    }

    /// <summary>
    /// Ends the run once: a crash shows the game-over panel with its crashed picture a second
    /// later, time out or the finish the result at once.
    /// </summary>
    private void End(bool crashed)
    {
        ended = true;
        int earned = GameModel.Score / GameModel.ScorePerCoin;
        GameModel.Coins += earned;
        GameModel.TypeScore[GameModel.Type] = Math.Max(GameModel.TypeScore[GameModel.Type], GameModel.Score);
        OverView over = FindObjectOfType<OverView>();
        if (crashed)
        {
            over.ShowPanel();
        }
        else
        {
            over.ShowAtOnce();
        }
        over.UpdateOverInfo(GameModel.Score, earned, GameModel.TypeScore[GameModel.Type], GameModel.Distance, Miss, GameModel.HighTotal);
    }
}
