/// <summary>
/// 设置: sound, mirrors, camera and control, kept in GameModel.
/// </summary>
public class SetViewPresenter : PresenterMono<SetView>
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
        if (ChangeSetting(ve, o))
        {
            ShowSettings();
        }
        else
        {
            base.OnViewEvent(ve, o);
        }
    }
}
