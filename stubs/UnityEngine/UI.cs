// Stand-in for the Unity engine's UI and audio mixer (UnityEngine.UI, UnityEngine.Audio), with only
// the members the game's scripts call. The two empty namespaces are named by `using` lines only.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float _fillAmount = 1;
        public Sprite sprite;

        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        bool _isOn;

        /// <summary>The change handler the scene wires; it gets the new value.</summary>
        public System.Action<bool> onValueChanged;

        /// <summary>Setting it runs the change handler when the value changes, as in Unity.</summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (onValueChanged != null) onValueChanged(value);
            }
        }
    }

    public class Slider : Behaviour
    {
        float _value, _maxValue = 1;
        public float minValue;

        public float maxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; this.value = _value; }
        }

        /// <summary>Kept between minValue and maxValue, as in Unity.</summary>
        public float value
        {
            get { return _value; }
            set { _value = Mathf.Clamp(value, minValue, Mathf.Max(minValue, _maxValue)); }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        /// <summary>Sets an exposed parameter (dB for a volume): the mix is logged.</summary>
        public bool SetFloat(string name, float value)
        {
            Engine.Out.WriteLine("Mixer: " + name + " = " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.Purchasing { }
