using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes as Unity would load them: a root per view, named after it, holding a
/// Panel (its ViewObject) with the children that the view's code looks up. The Inspector fields
/// are set while the root is inactive, so they are there when Awake runs.
/// </summary>
public static class Scenes
{
    private static readonly FieldInfo ViewObject = typeof(ViewMono).GetField("ViewObject", BindingFlags.Instance | BindingFlags.NonPublic);

    public static void Register()
    {
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(Menu);
        SceneManager.scenes.Add(Game);
    }

    private static void Menu()
    {
        // The car is blank art: an image only.
        GameObject car = new GameObject("Car");
        car.AddComponent<Image>();

        MenuView menu = View<MenuView>(true, out Transform panel);
        Add(panel, true, "btnMore", "btnPlay", "btnExit", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet", "btnGetFree", "btnGame1");
        Wake(menu);

        MapView map = View<MapView>(false, out panel);
        Add(panel, true, "txtPlayerCoin", "btnGetFree", "txtTypeScore0", "txtTypeScore1", "txtTypeScore2", "txtTypeScore3");
        Add(Add(panel, true, "imgScene"), true, "imgMapbg", "btnMap0", "btnMap1", "btnLocked0", "btnLocked1", "txtMapPrice0", "txtMapPrice1", "btnNext", "btnBack");
        Add(Add(panel, false, "imgType"), true, "imgMapbg2", "btnType0", "btnType1", "btnType2", "btnType3", "btnPlay", "btnBack1");
        map.carContatiner = car;
        Wake(map);

        SetView set = View<SetView>(false, out panel);
        Settings(Add(panel, true, "imgSet"), "btnClose", out set.dropCamera, out set.dropControl);
        Wake(set);

        ShareView share = View<ShareView>(false, out panel);
        Add(panel, true, "txtTitle", "btnLeft", "btnRight", "btnClose", "btnYes", "btnNo");
        Wake(share);

        Tip();
    }

    private static void Game()
    {
        GameView game = View<GameView>(true, out Transform panel);
        Add(panel, true, "imgFull", "btnSteerLeft", "btnSteerRight", "btnFull", "btnThrottleW", "btnBrakeW", "btnThrottleG", "btnBrakeG",
            "btnThrottleA", "btnBrakeA", "btnHorn", "btnCamera", "btnPause");
        Wake(game);

        GameInfoView info = View<GameInfoView>(true, out panel);
        Add(panel, true, "txtDis", "txtScore", "txtPassScore", "txtCurrentSpeed", "txtCurrentGear");
        Add(Add(panel, true, "imgTime"), true, "imgTimeBg", "txtTime");
        Add(Add(panel, false, "imgHighSpeed"), true, "txtHighSpeed");
        Wake(info);

        PauseView pause = View<PauseView>(false, out panel);
        Add(panel, true, "txtScore", "txtDistance", "txtMiss", "txtHightSpeed", "btnResume", "btnShowQuit", "btnShowRestart", "btnShowSet",
            "btnTG", "btnLevel", "btnRank");
        Add(Add(panel, false, "imgQuit"), true, "btnYesQuit", "btnNoQuit");
        Add(Add(panel, false, "imgRestart"), true, "btnYesRestart", "btnNoRestart");
        Settings(Add(panel, false, "imgSet"), "btnCloseSet", out pause.dropCamera, out pause.dropControl);
        Wake(pause);

        OverView over = View<OverView>(false, out panel);
        Add(Add(panel, false, "imgCrashed"), true, "btnCancel");
        Add(Add(panel, false, "imgOver"), true, "txtScore", "txtCoins", "txtHightScore", "txtDistance", "txtMiss", "txtHighSpeed",
            "btnFree", "btnRank", "btnMenu", "btnRestart", "btnLevel", "btnTG", "btnRate", "btnShare");
        Wake(over);

        Tip();
    }

    private static void Tip()
    {
        TipView tip = View<TipView>(false, out Transform panel);
        Add(panel, true, "txtMessage");
        Wake(tip);
    }

    /// <summary>
    /// The settings window of SetView and PauseView.
    /// </summary>
    private static void Settings(Transform window, string close, out Dropdown dropCamera, out Dropdown dropControl)
    {
        Add(window, true, "btnSound", "txtSound", "btnMirrors", "txtMirrors", close);
        dropCamera = Add(window, true, "dropCamera").gameObject.AddComponent<Dropdown>();
        dropControl = Add(window, true, "dropControl").gameObject.AddComponent<Dropdown>();
    }

    /// <summary>
    /// A view's root, inactive until Wake, holding its shown or hidden Panel (an image, as in Unity).
    /// </summary>
    private static T View<T>(bool shown, out Transform panel) where T : ViewMono, new()
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        T view = root.AddComponent<T>();
        panel = Add(root.transform, shown, "Panel");
        panel.gameObject.AddComponent<Image>();
        ViewObject.SetValue(view, panel.gameObject);
        return view;
    }

    private static void Wake(ViewMono view)
    {
        view.gameObject.SetActive(true);
    }

    /// <summary>
    /// Children of parent, side by side, with the components their names' prefixes ask for (a
    /// button has its image too); returns the last.
    /// </summary>
    private static Transform Add(Transform parent, bool active, params string[] names)
    {
        GameObject go = null;
        for (int i = 0; i < names.Length; i++)
        {
            go = new GameObject(names[i]);
            go.transform.SetParent(parent);
            go.transform.position = new Vector3(i * 100, 0, 0);
            go.SetActive(active);
            if (names[i].StartsWith(ViewMono.BTN) || names[i].StartsWith(ViewMono.IMG))
            {
                go.AddComponent<Image>();
            }
            if (names[i].StartsWith(ViewMono.BTN))
            {
                go.AddComponent<Button>();
            }
            else if (names[i].StartsWith(ViewMono.TXT))
            {
                go.AddComponent<Text>();
            }
        }
        return go.transform;
    }
}
