using UnityEngine;
using Steamworks;

/// <summary>
/// Starts the Steam API once, runs its callbacks every frame and survives scene loads. The first
/// instance wins; later ones destroy themselves. Holds the leaderboard client, which is put on the
/// same object when the scene did not.
/// </summary>
public class SteamManager : MonoBehaviour
{
    public static SteamManager Instance { get; private set; }

    public static bool Initialized { get; private set; }

    public SteamLeaderBoard SteamLeaderBoard;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        Initialized = SteamAPI.Init();
        if (!Initialized)
        {
            Debug.LogError("SteamAPI.Init() failed");
            return;
        }

        SteamLeaderBoard = GetComponent<SteamLeaderBoard>();
        if (SteamLeaderBoard == null)
        {
            SteamLeaderBoard = gameObject.AddComponent<SteamLeaderBoard>();
        }
    }

    private void Update()
    {
        if (Initialized)
        {
            SteamAPI.RunCallbacks();
        }
    }

    private void OnDestroy()
    {
        if (Instance != this)
        {
            return;
        }
        Instance = null;
        if (Initialized)
        {
            SteamAPI.Shutdown();
            Initialized = false;
        }
    }
}
