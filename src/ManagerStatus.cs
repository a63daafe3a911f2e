/// <summary>
/// A manager's startup stage; the managers' Startup methods set only Started.
/// </summary>
public enum ManagerStatus
{
    Shutdown,
    Initializing,
    Started
}
