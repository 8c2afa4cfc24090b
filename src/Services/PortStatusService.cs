using System.Net.Http;
using System.Text.Json;

namespace AmericasLauncher.Services;

public sealed record PortStatusReport(string UpdatedAt, RaceEntry? Leader, double Top3Average, IReadOnlyList<RaceEntry> Race);

/// <summary>
/// Fetches the community port leaderboard from PortWatch-VI as a JSON file.
/// Every build with enough lab evidence is ranked; each shows the farthest
/// game state it reached.
/// Live data for the PC port leaderboard, read from one community.json.
/// We ask it a simple question: which port is in testing right now, and
/// how far has it come?
/// </summary>
public sealed class PortStatusService
{
    public const string SiteUrl = "https://portwatch.example/";
    public const string ReportUrlPrefix = "https://portwatch.example/lab/#report/";

    // Submissions with evidence a build needs before it is ranked.
    // One person's report isn't evidence, and a single score is too noisy to lead with.
    // Only builds with at least this many player verifications count: one
    // person's report isn't evidence, and a single score is too noisy to lead with.
    private const int MinEvidence = 10;

    // The live endpoint, with a raw GitHub mirror as a fallback in case the
    // site is unreachable.
    /// <summary>
    /// Tried in order; the first URL that answers wins, so the second is read only when the first
    /// fails.
    /// </summary>
    private static readonly string[] CommunityUrls =
    {
        "https://portwatch.example/data/community.json",
        "https://raw.githubusercontent.com/sample-maintainer/portwatch-vi/main/data/community.json",
    };

    // Retired ports never show up again, even if the community file still lists them.
    /// <summary>
    /// Matched case-insensitively against a build's "repo"; builds from these repos are never
    /// ranked.
    /// </summary>
    private static readonly HashSet<string> RetiredRepos = new(StringComparer.OrdinalIgnoreCase)
    {
        "retired-dev-one/VIctory-NVIDIA",
        "retired-dev-two/VIctory",
    };

    // One client for the app's lifetime so the connection pool is reused
    // instead of a fresh socket per poll.
    private static readonly HttpClient Http = CreateClient();

    private static HttpClient CreateClient()
    {
        // The timeout applies to each request, so if both URLs fail slowly a fetch can take about
        // 30 seconds.
        var client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        client.DefaultRequestHeaders.UserAgent.ParseAdd("AmericasLauncher/" + LauncherUpdateService.CurrentVersionString);
        return client;
    }

    /// <summary>
    /// Key is the build's property name under "builds" and feeds the report link. Index is its
    /// position before sorting.
    /// </summary>
    private sealed record Ranked(
        JsonElement Build, string Name, string Repo, double Score, int Testers, int Evidence, string Reached, int Index, string Key);

    public async Task<PortStatusReport> FetchAsync(CancellationToken ct = default)
    {
        string? json = null;
        Exception? lastError = null;
        foreach (var url in CommunityUrls)
        {
            // The first URL that answers wins. A failure from one moves on to the next, and if all
            // fail, the last error is the one thrown.
            try
            {
                json = await Http.GetStringAsync(url, ct);
                break;
            }
            catch (Exception ex) { lastError = ex; }
        }
        // Every URL failed, so the last URL's error is rethrown.
        if (json is null)
            throw lastError ?? new HttpRequestException("Failed to fetch PortWatch VI data.");
        // Malformed JSON throws here, and nothing in this method catches it.
        using var doc = JsonDocument.Parse(json);
        var root = doc.RootElement;
        var updated = Str(root, "updated", "");

        // Every build with lab evidence — retired repos and unproven
        // submissions stay off the table — ranked best-first by score.
        var ranked = new List<Ranked>();
        // A missing or non-object "builds" leaves the report empty rather than failing.
        if (root.TryGetProperty("builds", out var builds) && builds.ValueKind == JsonValueKind.Object)
        {
            foreach (var entry in builds.EnumerateObject())
            {
                var build = entry.Value;
                // Only builds in "testing" status with a lab score are eligible.
                // A build needs a lab object with a numeric score. One without it is skipped
                // rather than ranked at zero.
                if (!string.Equals(Str(build, "status", ""), "testing", StringComparison.OrdinalIgnoreCase) ||
                    !build.TryGetProperty("lab", out var lab) || lab.ValueKind != JsonValueKind.Object ||
                    !lab.TryGetProperty("score", out var s) || s.ValueKind != JsonValueKind.Number || !s.TryGetDouble(out var score))
                    continue;
                var repo = Str(build, "repo", "");
                if (repo.Length > 0 && RetiredRepos.Contains(repo)) continue;
                // A missing, fractional or out-of-range count reads as 0, so such a build is left
                // out.
                var evidence = Int(build, "withEvidence");
                // A missing or non-integer withEvidence reads as 0, so such builds never qualify.
                if (evidence < MinEvidence) continue;
                // The display name falls back to the builds key, which is also what the report
                // link is built from.
                ranked.Add(new Ranked(
                    build, Str(build, "name", entry.Name), repo,
                    score, Int(build, "testers"), evidence,
                    Str(lab, "reached", "groundwork"), ranked.Count, entry.Name));
            }
        }

        // Highest score first, with ties going to more testers. List.Sort is not stable, so builds
        // equal on both can come out in any order.
        // Highest score first, ties broken by more testers. List.Sort is not stable, so builds
        // equal on both can come out in either order.
        ranked.Sort((a, b) =>
        {
            var byScore = b.Score.CompareTo(a.Score);
            return byScore != 0 ? byScore : b.Testers.CompareTo(a.Testers);
        });

        // Only the top ten are returned, ranked from 1.
        var rows = ranked.Take(10).Select((r, i) => ToEntry(r, i + 1)).ToList();

        // Mean of the top three scores, or of all of them when fewer are ranked, rounded to one
        // decimal. 91.24, 88.0 and 80.5 give 86.58, shown as 86.6. It is zero when nothing is
        // ranked.
        // Average of up to the three best scores, rounded to one decimal: 82.0, 75.5 and 70.0 give
        // 75.8. With no builds it is 0, since Average throws on an empty sequence.
        var top3Average = ranked.Count == 0
            ? 0
            : Math.Round(ranked.Take(3).Average(r => r.Score), 1);
        // Null when no build qualified.
        var top = rows.FirstOrDefault();

        return new PortStatusReport(updated, top, top3Average, rows);
    }

    private static RaceEntry ToEntry(Ranked r, int rank)
    {
        var build = r.Build;
        var gta = build.TryGetProperty("gta", out var g) && g.ValueKind == JsonValueKind.Object ? g : default;
        // Every ranked build has passed the check that "lab" is an object, which TryGetProperty
        // needs here. A missing "gta" or "tracks" stays default, and Num reads that as 0.
        var tracks = build.TryGetProperty("lab", out var lab) && lab.TryGetProperty("tracks", out var t) ? t : default;

        var fps = Num(gta, "fps");
        // Shown only for an array of exactly two. Fps 60 with [41, 72.5] gives "60 FPS (41–72.5)".
        // Shown only for an array of exactly two: [48, 62.5] gives " (48–62.5)". A non-numeric
        // element shows as 0.
        var fpsRange = build.TryGetProperty("fpsRange", out var fr) && fr.ValueKind == JsonValueKind.Array && fr.GetArrayLength() == 2
            ? $" ({Num(fr[0]):0.#}–{Num(fr[1]):0.#})" : "";
        var fpsText = fps > 0 ? $"{fps:0.#} FPS{fpsRange}" : "-";
        var renderTrack = Num(tracks, "render");
        // The render track is a fraction: 0.874 shows as "87%". Zero or missing shows "-".
        // Render is a fraction: 0.873 shows as "87%".
        var renderText = renderTrack > 0 ? $"{renderTrack * 100:0}%" : "-";
        var vram = Num(gta, "vramGb");
        var ram = Num(gta, "ramGb");
        // VRAM 8 and RAM 16 give "8 GB VRAM · 16 GB RAM". When only one is present, just that part
        // shows.
        // Either half can stand alone. The separator appears only when both are present, as in "8
        // GB VRAM · 16 GB RAM".
        var specsText = vram > 0 || ram > 0 ? $"{(vram > 0 ? $"{vram:0.#} GB VRAM" : "")}{(vram > 0 && ram > 0 ? " · " : "")}{(ram > 0 ? $"{ram:0} GB RAM" : "")}" : "-";
        var rt = Str(build, "rt", "");
        // Matched case-sensitively; anything but exactly "on" or "off" shows "RT -".
        // Matching is exact and case-sensitive, so anything but "on" or "off" shows "RT -".
        var rtText = rt switch { "on" => "RT on", "off" => "RT off", _ => "RT -" };
        var vendors = new List<string>();
        // Vendors keep their JSON order. Only NVIDIA and AMD are renamed, and they are matched in
        // any case.
        if (build.TryGetProperty("byVendor", out var bv) && bv.ValueKind == JsonValueKind.Object)
            foreach (var v in bv.EnumerateObject())
                vendors.Add(v.Name.Equals("NVIDIA", StringComparison.OrdinalIgnoreCase) ? "Nvidia"
                          : v.Name.Equals("AMD", StringComparison.OrdinalIgnoreCase) ? "AMD" : v.Name);
        var backendText = vendors.Count == 0 ? "-" : string.Join(" / ", vendors);

        var repo = r.Repo;
        // Any slash counts as a GitHub owner/name path; a repo without one gets no link.
        // Any repo containing a slash is taken as a GitHub owner/name path.
        var isGitHub = repo.Contains('/');
        return new RaceEntry(
            rank, r.Name, isGitHub, isGitHub ? "https://github.com/" + repo : "",
            $"{r.Score:0.0}%", r.Score,
            ReachedLabel(r.Reached), fpsText, renderText, specsText, rtText,
            $"{r.Testers} testers · {r.Evidence} with evidence", backendText, "",
            ReportUrlPrefix + Uri.EscapeDataString(r.Key));
    }

    /// <summary>
    /// Unknown or missing states fall back to "Groundwork", the same default FetchAsync uses.
    /// Unknown values, including the lowercase "groundwork" default, all map to "Groundwork".
    /// </summary>
    private static string ReachedLabel(string key) => key switch
    {
        "loads" => "Exe runs",
        "boots" => "First frame",
        "menu" => "Main menu",
        "world" => "In the world",
        "playable" => "Playable",
        "complete" => "Complete",
        _ => "Groundwork",
    };

    /// <summary>
    /// Zero stands for a missing value, a non-number or a non-object, and callers treat 0 as no
    /// value.
    /// These helpers never throw. A missing property, a wrong JSON type or a number outside Int32
    /// yields 0 or the fallback, and a default JsonElement counts as missing.
    /// </summary>
    private static double Num(JsonElement obj, string prop) =>
        obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.Number && el.TryGetDouble(out var value)
            ? value
            : 0;

    private static double Num(JsonElement el) =>
        el.ValueKind == JsonValueKind.Number && el.TryGetDouble(out var value) ? value : 0;

    /// <summary>
    /// TryGetInt32 fails on fractions and on values beyond int, so 12.5 reads as 0.
    /// </summary>
    private static int Int(JsonElement obj, string prop) =>
        obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.Number && el.TryGetInt32(out var value)
            ? value
            : 0;

    /// <summary>
    /// A value that is present but not a string, such as a number, yields the fallback.
    /// </summary>
    private static string Str(JsonElement obj, string prop, string fallback) =>
        obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.String
            ? el.GetString() ?? fallback
            : fallback;
}
