using UnityEngine;

/// <summary>
/// The pet: its Animator, whether it is awake, and its four needs (components beside this one).
/// </summary>
public class PlayerManager : MonoBehaviour, IGameManager
{
    public Animator anim;

    public ManagerStatus status { get; private set; }

    public PlayNeed play { get; private set; }
    public EatNeed eat { get; private set; }
    public WcNeed wc { get; private set; }
    public SleepNeed sleep { get; private set; }

    private bool _isAwake;

    // Saved on every change, 1 = awake.
    public bool isAwake
    {
        get { return _isAwake; }
        set
        {
            _isAwake = value;
            PlayerPrefs.SetInt("isAwake", _isAwake ? 1 : 0);
        }
    }

    public void Startup()
    {
        _isAwake = PlayerPrefs.GetInt("isAwake", 1) == 1;

        play = GetComponent<PlayNeed>();
        eat = GetComponent<EatNeed>();
        wc = GetComponent<WcNeed>();
        sleep = GetComponent<SleepNeed>();

        play.Load();
        eat.Load();
        wc.Load();
        sleep.Load();

        status = ManagerStatus.Started;
    }
}
