using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 结束: restart; the menu button loads the menu by itself.
/// </summary>
public class OverViewPresenter : PresenterMono<OverView>
{
    protected override void OnViewEvent(ViewEvent ve, object o)
    {
        if (ve == ViewEvent.Restart)
        {
            Time.timeScale = 1;
            SceneManager.LoadScene(1);
        }
        else
        {
            base.OnViewEvent(ve, o);
        }
    }
}
