// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): not Unity. Texts, images, buttons and
// input fields keep their values; a button's onClick calls its listeners in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>Calls each listener; an exception is logged as an error and the next listener runs.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class InputField : MonoBehaviour
    {
        /// <summary>The Text that shows what is typed.</summary>
        public Text textComponent;
        string value = "";
        public string text
        {
            get { return value; }
            set { this.value = value; if (textComponent != null) textComponent.text = value; }
        }
    }
}
