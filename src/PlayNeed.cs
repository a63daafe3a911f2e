/*
 * The play need, saved under "play"; IncPlayValue raises it by 1 and gives 1 XP unless it is
 * already at 100.
 */
using UnityEngine;

public class PlayNeed : Need
{
    protected override string Key
    {
        get { return "play"; }
    }

    protected override GameObject Percentage
    {
        get { return Managers.Room.playPercentage; }
    }

    public void IncPlayValue()
    {
        IncValueBy(1);
    }
}
