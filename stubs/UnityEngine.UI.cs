// Stand-in of Unity's UI package (UnityEngine.UI): the components the game's scripts read and set.
// Nothing is drawn; a Toggle (Dropdown) runs its onValueChanged listeners when isOn (value) changes, as
// Unity's does.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool on;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Dropdown : Behaviour
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        int selected;

        public DropdownEvent onValueChanged = new DropdownEvent();

        public int value
        {
            get { return selected; }
            set
            {
                if (selected == value)
                    return;
                selected = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
