using System.Collections;
using UnityEngine;

/// <summary>
/// Sleep falls only while the pet is awake and rises by 1 every incSpeed seconds while it sleeps.
/// </summary>
public class SleepNeed : Need
{
    public float incSpeed = 15;

    private bool _incValueRunning;

    protected override string Key
    {
        get { return "sleep"; }
    }

    protected override GameObject Percentage
    {
        get { return Managers.Room.sleepPercentage; }
    }

    protected override void Update()
    {
        IncDecSleepValue();
    }

    // Asleep: stop falling, start rising.
    public void IncSleepValue()
    {
        StopCoroutine("DecValue");
        decValueRunning = false;

        if (!_incValueRunning && value < 100)
        {
            StartCoroutine("IncValue");
        }
    }

    // Awake: stop rising, start falling.
    public void DecSleepValue()
    {
        StopCoroutine("IncValue");
        _incValueRunning = false;

        StartDecValue();
    }

    public void IncDecSleepValue()
    {
        if (Managers.Player.isAwake)
        {
            DecSleepValue();
        }
        else
        {
            IncSleepValue();
        }
    }

    IEnumerator IncValue()
    {
        _incValueRunning = true;

        while (value < 100)
        {
            yield return new WaitForSeconds(incSpeed);
            IncValueBy(1);
        }

        _incValueRunning = false;
    }
}
