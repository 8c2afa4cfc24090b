namespace AmericasLauncher.Services;

/// <summary>
/// One row of race results.
/// </summary>
public sealed record RaceEntry(int Rank, string Name, bool HasRepo, string RepoUrl, string ScoreText, double Score,
    string Reached, string FpsText, string RenderText, string MemoryText, string RtText,
    string PlatformText, string GpuText, string Status, string ReportUrl);
