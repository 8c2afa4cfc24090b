using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;

namespace AmericasLauncher.Services;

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
    private const string LatestReleaseApi = "https://api.github.com/repos/example-owner/AmericasLauncher/releases/latest";
    private const string ExeName = "AmericasLauncher.exe";
    private const string OldSuffix = ".update-old";

    // The updater relaunches the app with this argument while the
    // old instance is still running. We wait for that instance to
    // exit and clean up any *.update-old leftovers from a previous
    // update.
    public const string WaitPidArg = "--wait-pid";

    public static readonly string CurrentVersionString = GetCurrentVersion();

    private static string GetCurrentVersion()
    {
        var v = typeof(LauncherUpdateService).Assembly.GetName().Version;
        return v is not null ? $"{v.Major}.{v.Minor}.{Math.Max(v.Build, 0)}" : "0.0.0";
    }

    private static readonly HttpClient Http = CreateClient();

    private static HttpClient CreateClient()
    {
        var client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) };
        client.DefaultRequestHeaders.UserAgent.ParseAdd("AmericasLauncher/" + CurrentVersionString);
        client.DefaultRequestHeaders.Accept.ParseAdd("application/vnd.github+json");
        return client;
    }

    // The updater's bookkeeping files live in the per-user data folder.
    private static string DataDir => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AmericasLauncher");
    private static string CleanupListPath => Path.Combine(DataDir, "update-cleanup.txt");

    // The directory the running app lives in.
    public static string InstallDir
    {
        get
        {
            var path = Environment.ProcessPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                path = Path.Combine(AppContext.BaseDirectory, ExeName);

            return Path.GetDirectoryName(path)!;
        }
    }

    // Only an installed build can update itself - a build from
    // source lives inside the repo and must keep its git history.
    public static bool CanSelfUpdate
    {
        get
        {
            for (var dir = new DirectoryInfo(InstallDir); dir is not null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "AmericasLauncher.csproj")))
                    return false;
            }

            return true;
        }
    }

    private struct ApiRelease
    {
        public string tag, url, downloadUrl, notes, sha256;
        public long size;
    }

    public async Task<LauncherUpdateResult> CheckForUpdateAsync(CancellationToken ct = default)
    {
        using HttpResponseMessage response = await Http.GetAsync(LatestReleaseApi, ct);

        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
        {
            return new LauncherUpdateResult(false, false, null, null, null, null,
                $"No releases published yet (current: v{CurrentVersionString}).");
        }

        response.EnsureSuccessStatusCode();

        using JsonDocument document = JsonDocument.Parse(
            await response.Content.ReadAsStringAsync(ct));

        JsonElement root = document.RootElement;
        ApiRelease release = default;
        release.tag = Str(root, "tag_name")?.Trim() ?? "";
        release.url = Str(root, "html_url");
        release.notes = Str(root, "body");

        JsonElement? asset = FindZipAsset(root);

        release.downloadUrl = asset is JsonElement good ? Str(good, "browser_download_url") : null;
        release.size = asset is JsonElement sized && sized.TryGetProperty("size", out JsonElement sizeElement) && sizeElement.TryGetInt64(out long size) ? size : 0;

        // GitHub may give a digest for an uploaded asset.
        // Downloaded zips are checked against it.
        string? digest = asset is JsonElement hashed ? Str(hashed, "digest") : null;
        string? sha = digest is not null && digest.StartsWith("sha256:", StringComparison.OrdinalIgnoreCase)
            ? digest[7..].ToLowerInvariant()
            : null;
        release.sha256 = sha;

        if (Version.TryParse(release.tag.TrimStart('v', 'V'), out Version? latest)
            && Version.TryParse(CurrentVersionString, out Version? current))
        {
            if (Norm(latest) > Norm(current))
                return Build(available: true, $"Update available: {release.tag} (current: v{CurrentVersionString}).", ref release);

            return Build(available: false, "You are up to date (v" + CurrentVersionString + ").", ref release);
        }

        return Build(available: false, $"Latest release: {release.tag} (current: v{CurrentVersionString}).", ref release);
    }

    // Picks the release asset to install: the win-x64 zip if there is one,
    // otherwise the first zip that has a download link.
    private static JsonElement? FindZipAsset(JsonElement release)
    {
        if (!release.TryGetProperty("assets", out JsonElement assets) || assets.ValueKind != JsonValueKind.Array)
            return null;

        JsonElement? fallback = null;
        foreach (JsonElement asset in assets.EnumerateArray())
        {
            string name = Str(asset, "name") ?? "";
            if (!name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                continue;
            if (Str(asset, "browser_download_url") is null)
                continue;

            if (name.Contains("win-x64", StringComparison.OrdinalIgnoreCase))
                return asset;

            fallback ??= asset;
        }

        return fallback;
    }

    private static string? Str(JsonElement e, string name)
        => e.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

    public static void LogProblem(string text)
    {
        try
        {
            Directory.CreateDirectory(DataDir);
            var path = Path.Combine(DataDir, "update.log");

            File.AppendAllText(path, $"[{DateTime.Now}] v{CurrentVersionString}: {text}{Environment.NewLine}");
        }
        catch { }
    }

    // Compares on major.minor.build only, treating a missing part as 0.
    private static Version Norm(Version v) => new(v.Major, Math.Max(0, v.Minor), Math.Max(0, v.Build));

    private static LauncherUpdateResult Build(bool available, string message, ref ApiRelease r)
        => new(true, available, r.tag, r.url, r.downloadUrl, r.notes, message, r.size, r.sha256);

    // Downloads the zip, extracts it, swaps it in and restarts the app.
    public async Task DownloadAndApplyUpdateAsync(LauncherUpdateResult release, Action<string> onStatus, CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(release.DownloadUrl))
            throw new InvalidOperationException("This release has no download yet.");

        string work = Path.Combine(Path.GetTempPath(), "AmericasLauncherUpdate");

        if (Directory.Exists(work))
            Directory.Delete(work, true);

        Directory.CreateDirectory(work);
        string zip = Path.Combine(work, "update.zip");

        onStatus("Downloading update...");

        int read;

        using (HttpResponseMessage response = await Http.GetAsync(release.DownloadUrl, HttpCompletionOption.ResponseHeadersRead, ct))
        {
            response.EnsureSuccessStatusCode();

            long total = response.Content.Headers.ContentLength ?? release.AssetSize;
            await using Stream source = await response.Content.ReadAsStreamAsync(ct);
            await using FileStream file = File.Create(zip);

            var buffer = new byte[81920];
            long done = 0;
            int lastPercent = -1;

            while ((read = await source.ReadAsync(buffer, ct)) > 0)
            {
                await file.WriteAsync(buffer.AsMemory(0, read), ct);
                done += read;

                int percent = total > 0 ? (int)(done * 100 / total) : -1;
                if (percent >= 0 && percent != lastPercent)
                {
                    lastPercent = percent;
                    onStatus($"Downloading update... {percent}%");
                }
            }
        }

        onStatus("Checking the download...");

        if (release.AssetSize > 0 && new FileInfo(zip).Length != release.AssetSize)
            throw new InvalidDataException("The download is incomplete.");

        if (release.Sha256 is not null)
        {
            await using FileStream hashStream = File.OpenRead(zip);
            byte[] digest = await SHA256.HashDataAsync(hashStream, ct);

            if (Convert.ToHexString(digest).ToLowerInvariant() != release.Sha256)
                throw new InvalidDataException("The download does not match the release checksum.");
        }

        onStatus("Extracting update...");

        string staging = Path.Combine(work, "files");

        await Task.Run(() =>
        {
            ZipFile.ExtractToDirectory(zip, staging);
        }, ct);

        string newRoot = FindAppRoot(staging)
            ?? throw new InvalidDataException(
                "AmericasLauncher.exe was not found in the downloaded zip. "
                + "The wrong platform zip may have been downloaded. Please update manually.");

        onStatus("Installing update...");

        string installDir = InstallDir;

        await Task.Run(() =>
        {
            Apply(newRoot, installDir);
        }, ct);

        // Launch the fresh build. Its startup cleanup waits for this
        // instance to exit before deleting the *.update-old leftovers.
        onStatus("Restarting launcher...");

        Process.Start(new ProcessStartInfo(Path.Combine(installDir, ExeName), $"{WaitPidArg} {Environment.ProcessId}")
        {
            UseShellExecute = false,
            WorkingDirectory = installDir,
        });

        // Anything left behind here is only the downloaded zip
        // and extracted copy, which the next update removes.
        try { Directory.Delete(work, true); }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }

    // The zip holds the app either at its top level, or inside one folder.
    private static string? FindAppRoot(string staging)
    {
        if (File.Exists(Path.Combine(staging, ExeName)))
            return staging;

        string[] dirs = Directory.GetDirectories(staging);

        return dirs.Length == 1 && File.Exists(Path.Combine(dirs[0], ExeName))
            ? dirs[0]
            : null;
    }

    // Swaps the extracted build into place. The old file is renamed out of
    // the way (renaming a running exe is allowed, deleting it is not);
    // new — or unmatched — files are copied in fresh.
    private static void Apply(string newRoot, string installDir)
    {
        var replaced = new List<(string live, string parked)>();

        try
        {
            foreach (string src in Directory.EnumerateFiles(newRoot, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(installDir, Path.GetRelativePath(newRoot, src));
                Directory.CreateDirectory(Path.GetDirectoryName(dest)!);

                string? parked = null;

                if (File.Exists(dest))
                {
                    parked = dest + OldSuffix;

                    if (File.Exists(parked))
                        File.Delete(parked);

                    File.Move(dest, parked);
                }

                replaced.Add((dest, parked)!);

                File.Copy(src, dest);
            }
        }
        catch
        {
            // Put the old build back so a failed swap can't brick
            // the launcher.
            for (int i = replaced.Count - 1; i >= 0; i--)
            {
                (string live, string? parked) = replaced[i];

                try
                {
                    if (File.Exists(live)) File.Delete(live);
                    if (parked is not null) File.Move(parked, live);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }

            throw;
        }

        // Record the parked files so the updated build can remove
        // them once it is the one running (see FinishUpdate).
        try
        {
            Directory.CreateDirectory(DataDir);

            File.AppendAllLines(
                CleanupListPath,
                replaced.Where(d => d.parked is not null).Select(d => d.parked!));
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }

    // Called on startup. Waits for the instance that launched this
    // one (if any) to exit, then deletes every *.update-old leftover
    // it can. Still-locked files stay on the list for the next run.
    public static void FinishUpdate(string[] args)
    {
        int i = Array.IndexOf(args, WaitPidArg);

        if (i >= 0 && i + 1 < args.Length && int.TryParse(args[i + 1], out int pid))
        {
            try
            {
                using Process previous = Process.GetProcessById(pid);
                previous.WaitForExit(10000);
            }
            catch (ArgumentException) { }
            catch (InvalidOperationException) { }
        }

        if (!File.Exists(CleanupListPath))
            return;

        // Deleting *.update-old leftovers doesn't need to block startup,
        // so do it off the current thread.
        _ = Task.Run(() =>
        {
            try
            {
                var remaining = new List<string>();

                foreach (string path in File.ReadAllLines(CleanupListPath).Where(l => l.EndsWith(OldSuffix, StringComparison.OrdinalIgnoreCase)).Distinct())
                {
                    try
                    {
                        if (File.Exists(path))
                            File.Delete(path);
                    }
                    catch (IOException)
                    {
                        remaining.Add(path);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        remaining.Add(path);
                    }
                }

                if (remaining.Count == 0)
                    File.Delete(CleanupListPath);
                else
                    File.WriteAllLines(CleanupListPath, remaining);
            }
            catch (Exception ex)
            {
                LogProblem("update cleanup failed: " + ex.Message);
            }
        });
    }
}
