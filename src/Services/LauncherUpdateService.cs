using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Json;

namespace AmericasLauncher.Services;

/// <summary>
/// HasRelease is false only when no release exists. AssetSize 0 and Sha256 null mean unknown, and the
/// matching download check is then skipped.
/// </summary>
public sealed record LauncherUpdateResult(
    bool HasRelease,
    bool IsUpdateAvailable,
    string? LatestVersion,
    string? ReleaseUrl,
    string? DownloadUrl,
    string? ReleaseNotes,
    string Message,
    long AssetSize = 0,
    string? Sha256 = null);

public sealed class LauncherUpdateService
{
    /// <summary>
    /// This must stay above Http. Static fields initialise in text order, and CreateClient reads
    /// this value for the User-Agent.
    /// </summary>
    public static readonly string CurrentVersionString = GetCurrentVersion();

    private static string GetCurrentVersion()
    {
        var v = typeof(LauncherUpdateService).Assembly.GetName().Version;
        // An unset Build reads as -1 and is clamped, so 1.2 becomes "1.2.0". Revision is dropped.
        return v is null ? "0.0.0" : $"{v.Major}.{v.Minor}.{Math.Max(v.Build, 0)}";
    }
    private const string Repo = "example-dev/AmericasLauncher";
    private const string LatestReleaseApi = "https://api.github.com/repos/" + Repo + "/releases/latest";
    private const string LatestReleasePage = "https://github.com/" + Repo + "/releases/latest";
    private const string ExeName = "AmericasLauncher.exe";
    private const string OldSuffix = ".update-old";

    // The updater relaunches the app with this argument while the
    // old instance is still running. We wait for that instance to
    // exit and clean up any *.update-old leftovers from a previous
    // update.
    public const string WaitPidArg = "--wait-pid";

    private static readonly HttpClient Http = CreateClient();

    private static HttpClient CreateClient()
    {
        // The long timeout is there because this same client also downloads the release zip.
        var client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) };
        // The GitHub API rejects requests that carry no User-Agent.
        client.DefaultRequestHeaders.UserAgent.ParseAdd("AmericasLauncher/" + CurrentVersionString);
        client.DefaultRequestHeaders.Accept.ParseAdd("application/vnd.github+json");
        return client;
    }

    // The updater's bookkeeping files live in the per-user data folder.
    private static string DataDir => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AmericasLauncher");

    private static string CleanupListPath => Path.Combine(DataDir, "update-cleanup.txt");

    // ---------------------------------------------------------- where we are

    // The directory the running app lives in.
    /// The folder that holds AmericasLauncher.exe. Falls back to the app's base
    /// directory when the process path is missing or does not exist.
    public static string InstallDir
    {
        get
        {
            string? exe = Environment.ProcessPath;
            if (string.IsNullOrEmpty(exe) || !File.Exists(exe))
                exe = Path.Combine(AppContext.BaseDirectory, ExeName);
            return Path.GetDirectoryName(exe)!;
        }
    }

    /// False when the app folder is (or sits in) a source tree.
    public static bool CanSelfUpdate
    {
        get
        {
            // Only an installed build can update itself - a build from
            // source lives inside the repo and must keep its git history.
            // Walks up to the drive root, where Parent becomes null.
            for (var d = new DirectoryInfo(InstallDir); d is not null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "AmericasLauncher.csproj")))
                    return false;
            return true;
        }
    }

    // ---------------------------------------------------------------- check

    public async Task<LauncherUpdateResult> CheckForUpdateAsync(CancellationToken ct = default)
    {
        using var resp = await Http.GetAsync(LatestReleaseApi, ct);
        if (resp.StatusCode == System.Net.HttpStatusCode.NotFound)
            // No release published yet.
            return NoRelease();
        // GitHub signals an exhausted quota with either 403 or 429.
        if (resp.StatusCode is System.Net.HttpStatusCode.Forbidden or System.Net.HttpStatusCode.TooManyRequests)
        {
            // GitHub's API limit answered; fall back to the release page before
            // reporting the failure.
            string reset = RateLimitResetNote(resp);
            LogProblem($"update check: the GitHub API answered {(int)resp.StatusCode}{reset}, using the release page instead");
            try
            {
                return await CheckViaReleasePageAsync(ct);
            }
            catch (Exception ex) when ((ex is HttpRequestException or TaskCanceledException) && !ct.IsCancellationRequested)
            {
                LogProblem($"update check: the release page fallback failed: {ex.Message}");
                // The API's status code is kept so callers can tell a rate limit from other
                // failures.
                throw new HttpRequestException(
                    $"GitHub's request limit for this network was reached{reset}. Please try again later.",
                    ex,
                    resp.StatusCode);
            }
        }
        resp.EnsureSuccessStatusCode();

        using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync(ct));
        var root = doc.RootElement;

        // A missing tag becomes "", which fails Version.TryParse and yields the neutral "Latest
        // release" answer.
        var tag = Str(root, "tag_name")?.Trim() ?? "";
        var url = Str(root, "html_url");
        var notes = Str(root, "body");

        // Prefer a direct zip download.
        var asset = FindZipAsset(root);
        var downloadUrl = asset is { } a ? Str(a, "browser_download_url") : null;
        var size = asset is { } b && b.TryGetProperty("size", out var s) && s.TryGetInt64(out var n) ? n : 0;
        // GitHub may give a digest for an uploaded asset.
        // Downloaded zips are checked against it.
        string? digest = asset is { } c ? Str(c, "digest") : null;
        // A digest looks like "sha256:<hex>", and [7..] strips the prefix. The hex is lower-cased
        // to match the hash computed after download. Any other algorithm leaves Sha256 null, so no
        // check is made.
        var sha256 = digest is not null && digest.StartsWith("sha256:", StringComparison.OrdinalIgnoreCase)
            ? digest[7..].ToLowerInvariant()
            : null;

        return Compare(tag, url, downloadUrl, notes, size, sha256);
    }

    /// Two requests, no API: the release page redirects /releases/latest to the
    /// tag's page, which names the tag; then the expected platform zip link is
    /// probed to make sure it exists. With nothing published there is no zip and
    /// nothing to offer.
    private static async Task<LauncherUpdateResult> CheckViaReleasePageAsync(CancellationToken ct)
    {
        Uri? page;
        using (var req = HeadRequest(LatestReleasePage, "text/html"))
        using (var resp = await Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct))
        {
            if (resp.StatusCode == System.Net.HttpStatusCode.NotFound)
                return NoRelease();
            resp.EnsureSuccessStatusCode();
            // HttpClient follows redirects, so this is the final tag page rather than
            // /releases/latest.
            page = resp.RequestMessage?.RequestUri;
        }
        var path = page?.AbsolutePath ?? "";
        var marker = path.IndexOf("/releases/tag/", StringComparison.OrdinalIgnoreCase);
        if (page is null || marker < 0)
            return NoRelease();
        // For example, "/example-dev/AmericasLauncher/releases/tag/v1.4.0" yields "v1.4.0".
        var tag = Uri.UnescapeDataString(path[(marker + "/releases/tag/".Length)..].Trim('/'));
        if (tag.Length == 0)
            return NoRelease();

        // Only the win-x64 zip name is probed. For v1.4.0 that is
        // .../download/v1.4.0/AmericasLauncher-v1.4.0-win-x64.zip.
        var escapedTag = Uri.EscapeDataString(tag);
        var zipUrl = $"https://github.com/{Repo}/releases/download/{escapedTag}/AmericasLauncher-{escapedTag}-win-x64.zip";
        string? downloadUrl = null;
        long size = 0;
        using (var req = HeadRequest(zipUrl, "*/*"))
        using (var resp = await Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct))
            if (resp.IsSuccessStatusCode)
            {
                downloadUrl = zipUrl;
                size = resp.Content.Headers.ContentLength ?? 0;
            }

        // No release notes from the page.
        return Compare(tag, page.GetLeftPart(UriPartial.Path), downloadUrl, null, size, null);
    }

    private static HttpRequestMessage HeadRequest(string url, string accept)
    {
        var req = new HttpRequestMessage(HttpMethod.Head, url);
        req.Headers.Accept.ParseAdd(accept);
        return req;
    }

    private static LauncherUpdateResult NoRelease() => new(
        false, false, null, null, null, null,
        "No releases published yet (current: v" + CurrentVersionString + ").");

    /// Turns a published release tag into the "Check for updates" answer.
    private static LauncherUpdateResult Compare(string tag, string? url, string? downloadUrl, string? notes, long size, string? sha256)
    {
        LauncherUpdateResult Result(bool available, string message) =>
            new(true, available, tag, url, downloadUrl, notes, message, size, sha256);

        // TrimStart removes every leading v or V, so "v1.4" parses as 1.4.
        if (System.Version.TryParse(tag.TrimStart('v', 'V'), out var latest)
            && System.Version.TryParse(CurrentVersionString, out var current))
        {
            if (Norm(latest) > Norm(current))
                return Result(true, $"Update available: {tag} (current: v{CurrentVersionString}).");
            return Result(false, $"You are up to date (v{CurrentVersionString}).");
        }

        // A tag that is not a version is reported but never offered as an update.
        return Result(false, $"Latest release: {tag} (current: v{CurrentVersionString}).");
    }

    /// GitHub tells the API client when its quota resets; say so instead of a bare 403.
    private static string RateLimitResetNote(HttpResponseMessage resp)
    {
        if (resp.Headers.TryGetValues("X-RateLimit-Reset", out var values)
            && long.TryParse(values.FirstOrDefault(), out var epoch))
            return $" (resets at {DateTimeOffset.FromUnixTimeSeconds(epoch).ToLocalTime():HH:mm})";
        return "";
    }

    // Picks the release asset to install: the win-x64 zip if there is one,
    // otherwise the first zip that has a download link.
    private static JsonElement? FindZipAsset(JsonElement release)
    {
        if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array)
            return null;
        JsonElement? fallback = null;
        foreach (var asset in assets.EnumerateArray())
        {
            var name = Str(asset, "name") ?? "";
            if (!name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) || Str(asset, "browser_download_url") is null)
                continue;
            // A win-x64 zip wins outright. Otherwise the first zip with a download link is used.
            if (name.Contains("win-x64", StringComparison.OrdinalIgnoreCase))
                return asset;
            fallback ??= asset;
        }
        return fallback;
    }

    private static string? Str(JsonElement e, string name)
        => e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

    // Compares on major.minor.build only, treating a missing part as 0.
    private static Version Norm(Version v) => new(v.Major, Math.Max(0, v.Minor), Math.Max(0, v.Build));

    public static void LogProblem(string text)
    {
        try
        {
            Directory.CreateDirectory(DataDir);
            // Errors are swallowed so that logging can never break an update or its cleanup.
            File.AppendAllText(Path.Combine(DataDir, "update.log"), $"[{DateTime.Now}] v{CurrentVersionString}: {text}{Environment.NewLine}");
        }
        catch { }
    }

    // ---------------------------------------------------------------- apply

    // Downloads the zip, extracts it, swaps it in and restarts the app.
    /// Downloads the release zip, swaps the files and starts the new build.
    /// The caller must then shut down.
    public async Task DownloadAndApplyUpdateAsync(LauncherUpdateResult release, Action<string> onStatus, CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(release.DownloadUrl))
            throw new InvalidOperationException("This release has no download yet.");

        var work = Path.Combine(Path.GetTempPath(), "AmericasLauncherUpdate");
        // Clears leftovers from an earlier attempt, because extracting into an existing "files"
        // folder fails on files that already exist.
        if (Directory.Exists(work)) Directory.Delete(work, true);
        Directory.CreateDirectory(work);

        var zip = Path.Combine(work, "update.zip");
        onStatus("Downloading update...");
        using (var resp = await Http.GetAsync(release.DownloadUrl, HttpCompletionOption.ResponseHeadersRead, ct))
        {
            resp.EnsureSuccessStatusCode();
            // Content-Length is preferred over the listed asset size. A total of 0 means no
            // percentage is shown.
            var total = resp.Content.Headers.ContentLength ?? release.AssetSize;
            await using var source = await resp.Content.ReadAsStreamAsync(ct);
            await using var file = File.Create(zip);
            var buffer = new byte[81920];
            long done = 0;
            int read, lastPercent = -1;
            while ((read = await source.ReadAsync(buffer, ct)) > 0)
            {
                await file.WriteAsync(buffer.AsMemory(0, read), ct);
                done += read;
                if (total > 0)
                {
                    // For example, 5,000,000 of 20,000,000 bytes gives 25. Status is sent only
                    // when the value changes.
                    var percent = (int)(done * 100 / total);
                    if (percent != lastPercent)
                    {
                        lastPercent = percent;
                        onStatus($"Downloading update... {percent}%");
                    }
                }
            }
        }

        onStatus("Checking the download...");
        // Each check runs only when the release supplied the value it needs.
        if (release.AssetSize > 0 && new FileInfo(zip).Length != release.AssetSize)
            throw new InvalidDataException("The download is incomplete.");
        if (release.Sha256 is not null)
        {
            await using var file = File.OpenRead(zip);
            var actual = Convert.ToHexString(await SHA256.HashDataAsync(file, ct)).ToLowerInvariant();
            if (actual != release.Sha256)
                throw new InvalidDataException("The download does not match the release checksum.");
        }

        onStatus("Extracting update...");
        var staging = Path.Combine(work, "files");
        // The token only prevents the extraction from starting and cannot stop it midway.
        await Task.Run(() => ZipFile.ExtractToDirectory(zip, staging), ct);

        var newRoot = FindAppRoot(staging)
                      ?? throw new InvalidDataException(
                          "AmericasLauncher.exe was not found in the downloaded zip. " +
                          "The wrong platform zip may have been downloaded. Please update manually.");

        onStatus("Installing update...");
        var installDir = InstallDir;
        await Task.Run(() => Apply(newRoot, installDir), ct);

        // Launch the fresh build. Its startup cleanup waits for this
        // instance to exit before deleting the *.update-old leftovers.
        onStatus("Restarting launcher...");
        // The new build gets this process id so it waits for this process to exit before deleting
        // the replaced files.
        Process.Start(new ProcessStartInfo(
            Path.Combine(installDir, ExeName),
            $"{WaitPidArg} {Environment.ProcessId}")
        { UseShellExecute = false, WorkingDirectory = installDir });

        // Anything left behind here is only the downloaded zip
        // and extracted copy, which the next update removes.
        try { Directory.Delete(work, true); } catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
    }

    // The zip holds the app either at its top level, or inside one folder.
    /// AmericasLauncher.exe may sit at the zip root, or one folder deep when the
    /// release was zipped from a published folder instead of its parent.
    private static string? FindAppRoot(string staging)
    {
        if (File.Exists(Path.Combine(staging, ExeName)))
            return staging;
        var dirs = Directory.GetDirectories(staging);
        // Only a single subfolder is searched. With several folders, or no exe, the result is
        // null.
        return dirs.Length == 1 && File.Exists(Path.Combine(dirs[0], ExeName)) ? dirs[0] : null;
    }

    // Swaps the extracted build into place. The old file is renamed out of
    // the way (renaming a running exe is allowed, deleting it is not);
    // new — or unmatched — files are copied in fresh.
    /// Copies the new files over the old ones. Each replaced file is renamed aside
    /// and queued for cleanup at next start; on failure the old build is restored.
    private static void Apply(string newRoot, string installDir)
    {
        // Old is null for files new to the install, which rollback simply deletes.
        var replaced = new List<(string Live, string? Old)>();
        try
        {
            foreach (var src in Directory.EnumerateFiles(newRoot, "*", SearchOption.AllDirectories))
            {
                var dst = Path.Combine(installDir, Path.GetRelativePath(newRoot, src));
                Directory.CreateDirectory(Path.GetDirectoryName(dst)!);
                string? old = null;
                if (File.Exists(dst))
                {
                    // The live file is renamed aside, not overwritten, because Windows allows
                    // renaming a running executable but not writing over it.
                    old = dst + OldSuffix;
                    // File.Move fails if the target exists, so a leftover from an earlier update
                    // is removed first.
                    if (File.Exists(old)) File.Delete(old);
                    File.Move(dst, old);
                }
                // The file is recorded before the copy, so a failed copy still restores it.
                replaced.Add((dst, old));
                File.Copy(src, dst);
            }
        }
        catch
        {
            // Put the old build back; the installation must never be half-updated.
            // Put the old build back so a failed swap can't brick
            // the launcher.
            for (var i = replaced.Count - 1; i >= 0; i--)
            {
                var (live, old) = replaced[i];
                try
                {
                    if (File.Exists(live)) File.Delete(live);
                    if (old is not null) File.Move(old, live);
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
            }
            throw;
        }

        try
        {
            // Record the parked files so the updated build can remove
            // them once it is the one running (see FinishUpdate).
            Directory.CreateDirectory(DataDir);
            // Appending keeps entries from earlier updates that could not yet be deleted.
            File.AppendAllLines(CleanupListPath,
                replaced.Where(p => p.Old is not null).Select(p => p.Old!));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
    }

    // -------------------------------- new build, on its first start after update

    // Called on startup. Waits for the instance that launched this
    // one (if any) to exit, then deletes every *.update-old leftover
    // it can. Still-locked files stay on the list for the next run.
    /// Waits for the build that asked for the update to exit, then deletes what
    /// was replaced.
    public static void FinishUpdate(string[] args)
    {
        // Expects the form "--wait-pid 1234" as passed by DownloadAndApplyUpdateAsync.
        var i = Array.IndexOf(args, WaitPidArg);
        if (i >= 0 && i + 1 < args.Length && int.TryParse(args[i + 1], out var pid))
        {
            try
            {
                using var old = Process.GetProcessById(pid);
                // Waits at most 10 seconds. A process that has already exited throws
                // ArgumentException, which is ignored.
                old.WaitForExit(10000);
            }
            catch (Exception ex) when (ex is ArgumentException or InvalidOperationException) { }
        }

        if (!File.Exists(CleanupListPath))
            return;

        // Runs in the background so startup is not held up by deletions.
        // Deleting *.update-old leftovers doesn't need to block startup,
        // so do it off the current thread.
        _ = Task.Run(() =>
        {
            try
            {
                var pending = new List<string>();
                // Only names ending in the update suffix are deleted, so an edited list cannot
                // remove other files. Distinct drops entries repeated by several appends.
                foreach (var line in File.ReadAllLines(CleanupListPath).Where(l => l.EndsWith(OldSuffix, StringComparison.OrdinalIgnoreCase)).Distinct())
                {
                    try { if (File.Exists(line)) File.Delete(line); }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { pending.Add(line); }
                }
                // Files that are still locked stay listed for the next start.
                if (pending.Count == 0) File.Delete(CleanupListPath);
                else File.WriteAllLines(CleanupListPath, pending);
            }
            catch (Exception ex)
            {
                LogProblem("update cleanup failed: " + ex.Message);
            }
        });
    }
}
