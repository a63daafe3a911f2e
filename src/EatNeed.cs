public class EatNeed : Need
{
    protected override string Key
    {
        get { return "eat"; }
    }

    // Called by EatFood with the eaten food's Restors.
    public void IncEatValue(float amount)
    {
        IncValueBy(amount);
    }
}
