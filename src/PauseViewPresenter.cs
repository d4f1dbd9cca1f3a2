/*
 * Runs the pause panel of the game scene. Start writes the current GameModel settings into it, and
 * Resume hides it and sets timeScale back to 1 after GameViewPresenter froze it. Any other event
 * is tried as a setting change, which rewrites the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 暂停: resume, quit to the menu, restart, and the same settings as SetView.
/// </summary>
public class PauseViewPresenter : PresenterMono<PauseView>
{
    private void Start()
    {
        ShowSettings();
    }

    private void ShowSettings()
    {
        ShowSettings(view.UpdateSound, view.UpdateMirrors, view.dropCamera, view.dropControl);
    }

    protected override void OnViewEvent(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Resume:
                view.HidePanel();
                Time.timeScale = 1;
                break;
            case ViewEvent.LoadScene:
                // true quits to the menu, false restarts.
                Time.timeScale = 1;
                // timeScale is reset first because it is static and would otherwise leave the
                // loaded scene frozen.
                SceneManager.LoadScene((bool)o ? 0 : 1);
                break;
            default:
                if (!ChangeSetting(ve, o))
                {
                    base.OnViewEvent(ve, o);
                    break;
                }
                ShowSettings();
                if (ve == ViewEvent.ControlChange)
                {
                    FindObjectOfType<GameViewPresenter>().ShowControls();
                }
                break;
        }
    }
}
