using SoltaDor;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root object of the first scene. Starts the game and runs each command of the start chain on
/// the event that the step before broadcasts.
/// </summary>
public class Main : MonoBehaviour
{
    // SceneModule's scene events (its own consts are private).
    const int MN_SCENE_START_LOADING = 7;
    const int MN_SCENE_ENTER_DONE = 9;
    const int MN_PLAYER_MAIN_PLAYER_READY = 1202;

    private static Main m_instance = null;

    /// <summary>
    /// True while the game runs; panels skip their setup outside play.</summary>
    public static bool IsGaming = false;

    /// <summary>
    /// 开场动画, shown on the first start only; a tap on it closes it.</summary>
    public RawImage imgMovie;

    public static Main Instance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        m_instance = this;
        IsGaming = true;
        // Managers added to this object and the UI under it live through scene loads.
        DontDestroyOnLoad(gameObject);

        Messenger.AddListener(MsgID.MsgID_UPDATE_GAME, UpdateVersionCommand.Execute);
        Messenger.AddListener(MsgID.MsgID_GAME_FINISH_PRELOAD, EnterLoginCommand.Execute);
        Messenger.AddListener(MsgID.MsgID_CLOSE_MOVIE, OnCloseMovie);
        Messenger.AddListener(MN_SCENE_START_LOADING, LeaveSceneCommand.Execute);
        Messenger.AddListener(MN_SCENE_ENTER_DONE, EnterSceneCommand.Execute);
        Messenger.AddListener(MN_PLAYER_MAIN_PLAYER_READY, FightStartCommand.Execute);
        Messenger.AddListener(Modules.EGameModule.SceneReLoad, ReLoginCommand.Execute);

        if (imgMovie != null)
        {
            Button btn = imgMovie.GetComponent<Button>();
            if (btn != null)
            {
                btn.onClick.AddListener(BeginCGCommand.Execute);
            }
        }
    }

    void Start()
    {
        StartUpCommand.Execute();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(MsgID.MsgID_UPDATE_GAME, UpdateVersionCommand.Execute);
        Messenger.RemoveListener(MsgID.MsgID_GAME_FINISH_PRELOAD, EnterLoginCommand.Execute);
        Messenger.RemoveListener(MsgID.MsgID_CLOSE_MOVIE, OnCloseMovie);
        Messenger.RemoveListener(MN_SCENE_START_LOADING, LeaveSceneCommand.Execute);
        Messenger.RemoveListener(MN_SCENE_ENTER_DONE, EnterSceneCommand.Execute);
        Messenger.RemoveListener(MN_PLAYER_MAIN_PLAYER_READY, FightStartCommand.Execute);
        Messenger.RemoveListener(Modules.EGameModule.SceneReLoad, ReLoginCommand.Execute);
        if (m_instance == this)
        {
            m_instance = null;
            IsGaming = false;
        }
    }

    /// <summary>
    /// The movie is closed by its tap (BeginCGCommand), by UpdateManager when it was played
    /// before, and by ReLoginCommand after it cleared the game; each goes on to preload.</summary>
    void OnCloseMovie()
    {
        if (imgMovie != null)
        {
            imgMovie.gameObject.SetActive(false);
        }
        PreloadCommand.Execute();
    }
}
