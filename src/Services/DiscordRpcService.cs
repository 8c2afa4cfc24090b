using DiscordRPC;

namespace AmericasLauncher.Services;

/// <summary>
/// Shows in the user's Discord which build is running, while the Discord toggle in Settings is on.
/// Where Discord is not running, the client keeps trying in the background and nothing fails.
/// </summary>
public static class DiscordRpcService
{
    /// <summary>The launcher's application id from Discord's developer portal.</summary>
    private const string ClientId = "1300000000000000000";

    private static DiscordRpcClient? _client;

    /// <summary>The build shown, or null while none runs; kept while the toggle is off.</summary>
    private static string? _build;

    /// <summary>Connects or disconnects. A call with the state it already has changes nothing.</summary>
    public static void SetEnabled(bool on)
    {
        if (on == (_client != null)) return;
        if (on)
        {
            _client = new DiscordRpcClient(ClientId);
            _client.Initialize();
            if (_build != null) Show();
        }
        else
        {
            // Closing the connection also takes the presence off the user's profile.
            _client!.Dispose();
            _client = null;
        }
    }

    public static void SetBuild(string name)
    {
        _build = name;
        if (_client != null) Show();
    }

    public static void ClearBuild()
    {
        _build = null;
        _client?.ClearPresence();
    }

    private static void Show() =>
        _client!.SetPresence(new RichPresence { Details = _build, Timestamps = Timestamps.Now });
}
