// Stand-in for Unity's UI and events, which cannot run here: only the members that the game's scripts and the
// example call. The host reads the texts and images as the screen, and invokes a button's onClick on a click.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        // as Unity, skips a listener whose target object was destroyed
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList())
                if (!(call.Target is Object target && target.destroyed)) call();
        }
    }
}
