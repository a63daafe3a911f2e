using UnityEngine;

public class EatNeed : Need
{
    protected override string Key
    {
        get { return "eat"; }
    }

    protected override GameObject Percentage
    {
        get { return Managers.Room.eatPercentage; }
    }

    // Called by EatFood with the eaten food's Restors.
    public void IncEatValue(float amount)
    {
        IncValueBy(amount);
    }
}
