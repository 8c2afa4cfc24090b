using System.Net.Http;
using System.Text.Json;

namespace AmericasLauncher.Services;

public sealed record PortStatusReport(string UpdatedAt, RaceEntry? Leader, double Top3Average, IReadOnlyList<RaceEntry> Race);

/// Live data for the PC port leaderboard, read from one community.json.
/// We ask it a simple question: which port is in testing right now, and
/// how far has it come?
public sealed class PortStatusService
{
    public const string SiteUrl = "https://leaderboard-site.example/";
    public const string ReportUrlPrefix = "https://leaderboard-site.example/lab/#report/";
    // The live endpoint, with a raw GitHub mirror as a fallback in case the
    // site is unreachable.
    private static readonly string[] CommunityUrls = new[]
    {
        "https://leaderboard-site.example/data/community.json",
        "https://raw.githubusercontent.com/example-user/leaderboard-data/main/data/community.json",
    };

    // Retired ports never show up again, even if the community file still lists them.
    private static readonly HashSet<string> RetiredRepos = new(StringComparer.OrdinalIgnoreCase)
    {
        "example-dev/port-nvidia",
        "other-dev/port-legacy",
    };

    // Only builds with at least this many player verifications count: one
    // person's report isn't evidence, and a single score is too noisy to lead with.
    private const int MinEvidence = 10;

    private static readonly HttpClient Http = CreateClient();

    private static HttpClient CreateClient()
    {
        var c = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        c.DefaultRequestHeaders.UserAgent.ParseAdd("AmericasLauncher/" + LauncherUpdateService.CurrentVersionString);
        return c;
    }

    public async Task<PortStatusReport> FetchAsync(CancellationToken ct = default)
    {
        string? json = null;
        Exception? lastError = null;
        foreach (var url in CommunityUrls)
        {
            // The first URL that answers wins. A failure from one moves on to the next, and if all
            // fail, the last error is the one thrown.
            try { json = await Http.GetStringAsync(url, ct); break; }
            catch (Exception ex) { lastError = ex; }
        }
        if (json == null)
            throw lastError ?? new HttpRequestException("Failed to fetch PortWatch VI data.");

        using var doc = JsonDocument.Parse(json);
        var root = doc.RootElement;
        var updated = Str(root, "updated", "");

        var ranked = new List<Ranked>();
        if (root.TryGetProperty("builds", out var builds) && builds.ValueKind == JsonValueKind.Object)
        {
            foreach (var item in builds.EnumerateObject())
            {
                var build = item.Value;
                if (!string.Equals(Str(build, "status", ""), "testing", StringComparison.OrdinalIgnoreCase)) continue;
                // A build needs a lab object with a numeric score. One without it is skipped
                // rather than ranked at zero.
                if (!build.TryGetProperty("lab", out var lab) || lab.ValueKind != JsonValueKind.Object
                    || !lab.TryGetProperty("score", out var scoreEl) || !scoreEl.TryGetDouble(out var score)) continue;
                var repo = Str(build, "repo", "");
                if (repo.Length > 0 && RetiredRepos.Contains(repo)) continue;
                var evidence = Int(build, "withEvidence");
                // A missing or non-integer withEvidence reads as 0, so such builds never qualify.
                if (evidence < MinEvidence) continue;
                // The display name falls back to the builds key, which is also what the report
                // link is built from.
                ranked.Add(new Ranked(build, Str(build, "name", item.Name), repo, score,
                    Int(build, "testers"), evidence, Str(lab, "reached", "groundwork"), ranked.Count, item.Name));
            }
        }

        // Highest score first, ties broken by more testers. List.Sort is not stable, so builds
        // equal on both can come out in either order.
        ranked.Sort((a, b) =>
        {
            var byScore = b.Score.CompareTo(a.Score);
            return byScore != 0 ? byScore : b.Testers.CompareTo(a.Testers);
        });

        // Only the top ten are returned, ranked from 1.
        var entries = ranked.Take(10).Select((r, i) => ToEntry(r, i + 1)).ToList();
        // Average of up to the three best scores, rounded to one decimal: 82.0, 75.5 and 70.0 give
        // 75.8. With no builds it is 0, since Average throws on an empty sequence.
        var top3 = ranked.Count > 0 ? Math.Round(ranked.Take(3).Average(x => x.Score), 1) : 0;
        return new PortStatusReport(updated, entries.FirstOrDefault(), top3, entries);
    }

    private sealed record Ranked(JsonElement Build, string Name, string Repo, double Score,
        int Testers, int Evidence, string Reached, int Index, string Key);

    private static RaceEntry ToEntry(Ranked r, int rank)
    {
        var build = r.Build;
        var gta = build.TryGetProperty("gta", out var g) && g.ValueKind == JsonValueKind.Object ? g : default;
        var tracks = build.TryGetProperty("lab", out var lab) && lab.TryGetProperty("tracks", out var t) ? t : default;

        var fps = Num(gta, "fps");
        // Shown only for an array of exactly two: [48, 62.5] gives " (48–62.5)". A non-numeric
        // element shows as 0.
        var fpsRange = build.TryGetProperty("fpsRange", out var r4) && r4.ValueKind == JsonValueKind.Array && r4.GetArrayLength() == 2
            ? $" ({Num(r4[0]):0.#}–{Num(r4[1]):0.#})" : "";
        var fpsText = fps > 0 ? $"{fps:0.#} FPS{fpsRange}" : "-";
        var render = Num(tracks, "render");
        // Render is a fraction: 0.873 shows as "87%".
        var renderText = render > 0 ? $"{render * 100:0}%" : "-";
        var vram = Num(gta, "vramGb");
        var ram = Num(gta, "ramGb");
        // Either half can stand alone. The separator appears only when both are present, as in "8
        // GB VRAM · 16 GB RAM".
        var memText = vram > 0 || ram > 0
            ? (vram > 0 ? $"{vram:0.#} GB VRAM" : "") + (vram > 0 && ram > 0 ? " · " : "") + (ram > 0 ? $"{ram:0} GB RAM" : "")
            : "-";
        // Matching is exact and case-sensitive, so anything but "on" or "off" shows "RT -".
        var rt = Str(build, "rt", "") switch { "on" => "RT on", "off" => "RT off", _ => "RT -" };
        var vendors = new List<string>();
        if (build.TryGetProperty("byVendor", out var bv) && bv.ValueKind == JsonValueKind.Object)
            foreach (var v in bv.EnumerateObject())
                vendors.Add(v.Name.Equals("NVIDIA", StringComparison.OrdinalIgnoreCase) ? "Nvidia" :
                            v.Name.Equals("AMD", StringComparison.OrdinalIgnoreCase) ? "AMD" : v.Name);
        var gpuText = vendors.Count == 0 ? "-" : string.Join(" / ", vendors);

        var repo = r.Repo;
        // Any repo containing a slash is taken as a GitHub owner/name path.
        var isGitHub = repo.Contains('/');
        var testers = Int(build, "testers");
        return new RaceEntry(
            Rank: rank,
            Name: r.Name,
            HasGitHub: isGitHub,
            GitHubUrl: isGitHub ? "https://github.com/" + repo : "",
            ScoreText: $"{r.Score:0.0}%",
            ProgressPercent: r.Score,
            ReachedLabel: ReachedLabel(r.Reached),
            FpsText: fpsText,
            RenderText: renderText,
            MemoryText: memText,
            RtText: rt,
            EvidenceText: $"{testers} testers · {r.Evidence} with evidence",
            GpuText: gpuText,
            Note: "",
            ReportUrl: ReportUrlPrefix + Uri.EscapeDataString(r.Key));
    }

    /// <summary>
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
    /// These helpers never throw. A missing property, a wrong JSON type or a number outside Int32
    /// yields 0 or the fallback, and a default JsonElement counts as missing.
    /// </summary>
    private static double Num(JsonElement obj, string prop)
        => obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.Number
           && el.TryGetDouble(out var d) ? d : 0;
    private static double Num(JsonElement el) => el.ValueKind == JsonValueKind.Number && el.TryGetDouble(out var d) ? d : 0;
    private static int Int(JsonElement obj, string prop)
        => obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.Number
           && el.TryGetInt32(out var i) ? i : 0;
    private static string Str(JsonElement obj, string prop, string fallback)
        => obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(prop, out var el) && el.ValueKind == JsonValueKind.String
           ? el.GetString() ?? fallback : fallback;
}
