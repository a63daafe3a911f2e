/// <summary>
/// Implemented by the managers; each one's Startup ends by setting status to Started.
/// </summary>
public interface IGameManager
{
    ManagerStatus status { get; }

    void Startup();
}
