public class PlayNeed : Need
{
    protected override string Key
    {
        get { return "play"; }
    }

    public void IncPlayValue()
    {
        IncValueBy(1);
    }
}
