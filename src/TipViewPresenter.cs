using UnityEngine;

/// <summary>
/// 提示: shows a message and hides it after GameModel.TipSeconds of unscaled time, so it also
/// closes while the game is frozen.
/// </summary>
public class TipViewPresenter : PresenterMono<TipView>
{
    private float secondsLeft;

    public void Show(string message)
    {
        view.ShowPanel();
        view.UpdateTipMess(message);
        secondsLeft = GameModel.TipSeconds;
    }

    private void Update()
    {
        if (secondsLeft > 0)
        {
            secondsLeft -= Time.unscaledDeltaTime;
            if (secondsLeft <= 0)
            {
                view.HidePanel();
            }
        }
    }
}
