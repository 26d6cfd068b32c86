// Stand-in for Unity's UI, events, event system and scene manager: only the members the game's
// scripts call, plus Button.OnPointerClick, through which the host clicks.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; internal set; }
    }

    public class PointerEventData
    {
        public Vector2 delta;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>
        /// Makes the name the active scene and destroys every object not kept by DontDestroyOnLoad;
        /// the host then builds the new scene's objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.persistent && go.transform.parent == null) Object.Destroy(go);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        /// <summary>A click selects the button and invokes onClick while it is active, enabled and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!gameObject.activeInHierarchy || !enabled || !interactable) return;
            EventSystem.current.currentSelectedGameObject = gameObject;
            onClick.Invoke();
        }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class ScrollRect : Behaviour
    {
        float position;

        public float horizontalNormalizedPosition
        {
            get { return position; }
            set { position = System.Math.Clamp(value, 0f, 1f); }
        }

        /// <summary>There is no inertia here to stop.</summary>
        public void StopMovement()
        {
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
