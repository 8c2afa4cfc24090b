/*
 * Fetches GitHub release lists as JSON and turns each into a filtered list of tuples. Both methods
 * read the response body with NvidiaHttp, and a non-success status throws to the caller.
 * FetchOptimizedReleasesAsync parses the first 30 releases itself. FetchWorldSmithReleasesAsync
 * hands each release to WorldSmithReadRelease.
 */
using System.Net.Http;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    internal enum CnfRunner
    {
        Original,
        Community,
        Amd,
    }

    private async Task<List<(string Tag, string Name, string Url)>> FetchOptimizedReleasesAsync()
    {
        var result = new List<(string, string, string)>();
        using var response = await NvidiaHttp
            .GetAsync("https://api.github.com/repos/example-owner/Leila/releases?per_page=30");
        // Nothing here catches the HttpRequestException, so callers must handle a failed request.
        response.EnsureSuccessStatusCode();
        using JsonDocument releases = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        foreach (JsonElement release in releases.RootElement.EnumerateArray())
        {
            // Only an explicit true skips a release; a missing draft property keeps it.
            if (release.TryGetProperty("draft", out JsonElement draft) && draft.ValueKind == JsonValueKind.True)
            {
                continue;
            }
            string tag = JsonText(release, "tag_name");
            string name = JsonText(release, "name");
            string url = "";
            if (release.TryGetProperty("assets", out JsonElement assets) && assets.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement asset in assets.EnumerateArray())
                {
                    // There is no break, so when several assets match, the URL of the last one is
                    // kept.
                    if (string.Equals(JsonText(asset, "name"), LeilaExeName, StringComparison.OrdinalIgnoreCase))
                    {
                        url = JsonText(asset, "browser_download_url");
                    }
                }
            }
            // A release without the matching asset leaves url empty and is dropped here.
            if (tag.Length > 0 && url.Length > 0)
            {
                // An empty name falls back to the tag, so a release tagged v2 with no name is
                // listed as v2.
                result.Add((tag, name.Length > 0 ? name : tag, url));
            }
        }
        return result;
    }

    /// <summary>The WorldSmith releases that have both a tag and a download URL.</summary>
    private static async Task<List<(string Tag, string Url)>> FetchWorldSmithReleasesAsync()
    {
        var result = new List<(string, string)>();
        using var response = await NvidiaHttp.GetAsync(WorldSmithReleasesApi);
        response.EnsureSuccessStatusCode();
        using JsonDocument releases = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        // A root that is not an array, such as an error object, returns an empty list instead of
        // throwing from EnumerateArray.
        if (releases.RootElement.ValueKind != JsonValueKind.Array)
        {
            return result;
        }
        foreach (JsonElement release in releases.RootElement.EnumerateArray())
        {
            (string tag, string url) = WorldSmithReadRelease(release);
            if (tag.Length > 0 && url.Length > 0)
            {
                result.Add((tag, url));
            }
        }
        return result;
    }
}
