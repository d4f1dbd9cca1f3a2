// A plain stand-in for Unity's UI, events, scene loading and ad service (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement,
// UnityEngine.Advertisements), with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        private float fill = 1;
        public Color color = Color.white;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Dropdown : Behaviour
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        private int selected;
        public DropdownEvent onValueChanged = new DropdownEvent();

        public int value
        {
            get { return selected; }
            set
            {
                // There is no options list and no clamp here, so any int is kept, whereas Unity's
                // Dropdown clamps value to the option range first.
                if (value != selected)
                {
                    selected = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Stand-in only: the host fills it with a builder per scene index.</summary>
        public static readonly List<Action> scenes = new List<Action>();

        /// <summary>
        /// Loads at once, before returning, whereas Unity's LoadScene completes in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Console.WriteLine("LoadScene " + sceneBuildIndex);
            Engine.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>The ad service's stand-in: no ad is shown, and every ad reports Finished.</summary>
    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Advertisement.Show " + placementId);
            // Shows nothing and reports Finished at once, whatever the placement, whereas the real
            // service calls back after the ad with its actual result.
            options.resultCallback(ShowResult.Finished);
        }
    }
}
