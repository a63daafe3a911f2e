/*
 * Toilet need: while numberTwo is set it stops falling, and IncValue raises it by 1 every incSpeed
 * seconds up to 100, then clears numberTwo. Update starts IncValue whenever numberTwo is set and
 * it is not already running.
 */
using System.Collections;
using UnityEngine;

public class WcNeed : Need
{
    // On the toilet: the value does not fall and IncValue raises it.
    public bool numberTwo;
    /// <summary>
    /// At 0.125 s a step, that is 8 points a second, so going from 0 to 100 takes 12.5 seconds.
    /// </summary>
    public float incSpeed = 0.125f;
    public bool incValueCoroutineIsRunning;

    protected override string Key
    {
        get { return "wc"; }
    }

    protected override GameObject Percentage
    {
        get { return Managers.Room.wcPercentage; }
    }

    protected override void Update()
    {
        base.Update();

        // Started by name, because RoomManager stops it with StopCoroutine("IncValue").
        if (numberTwo && !incValueCoroutineIsRunning)
        {
            StartCoroutine("IncValue");
        }
    }

    protected override bool CanFall()
    {
        return !numberTwo;
    }

    public void IncWCValue(float amount)
    {
        IncValueBy(amount);
    }

    IEnumerator IncValue()
    {
        incValueCoroutineIsRunning = true;

        while (value < 100)
        {
            yield return new WaitForSeconds(incSpeed);
            IncValueBy(1);
        }

        numberTwo = false;
        incValueCoroutineIsRunning = false;
    }

    public void Stopiraj()
    {
        StopCoroutine("IncValue");
        // Stopping the coroutine skips IncValue's own reset, so the flag is cleared here;
        // numberTwo stays set, so the next Update starts IncValue again.
        incValueCoroutineIsRunning = false;
    }
}
