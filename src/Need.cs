using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the pet's needs: a value from 0 to 100 (100 = satisfied), shown on slid and kept in
/// PlayerPrefs. It falls by 1 every decSpeed seconds; raising it gives the same amount of XP.
/// </summary>
public abstract class Need : MonoBehaviour
{
    public Slider slid;
    public float decSpeed = 10;

    protected bool decValueRunning;

    private float _value;

    // PlayerPrefs key of this need.
    protected abstract string Key { get; }

    // This need's panel among RoomManager's four; its child 0 holds the number.
    protected abstract GameObject Percentage { get; }

    public float value
    {
        get { return _value; }
        set
        {
            _value = value;
            PlayerPrefs.SetFloat(Key, _value);
        }
    }

    /// <summary>
    /// Reads the saved value; PlayerManager.Startup calls it.
    /// </summary>
    public void Load()
    {
        _value = PlayerPrefs.GetFloat(Key, 100);
        ShowValue();
    }

    protected virtual void Update()
    {
        StartDecValue();
    }

    protected void StartDecValue()
    {
        if (!decValueRunning && value > 0)
        {
            StartCoroutine("DecValue");
        }
    }

    // Whether the value may fall right now.
    protected virtual bool CanFall()
    {
        return true;
    }

    protected IEnumerator DecValue()
    {
        decValueRunning = true;

        while (value > 0)
        {
            yield return new WaitForSeconds(decSpeed);
            if (CanFall())
            {
                value = Mathf.Clamp(value - 1, 0, 100);
                ShowValue();
            }
        }

        decValueRunning = false;
    }

    /// <summary>
    /// Raises the value, at most to 100, and gives as much XP as it actually rose.
    /// </summary>
    protected void IncValueBy(float amount)
    {
        float old = value;
        value = Mathf.Clamp(value + amount, 0, 100);
        ShowValue();
        Managers.Level.addXp(value - old);
    }

    // The slider and the panel's number follow the value.
    void ShowValue()
    {
        slid.value = value;
        Percentage.transform.GetChild(0).gameObject.GetComponent<Text>().text = ((int)value).ToString();
    }
}
