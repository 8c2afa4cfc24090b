/*
 * Four states of an install's update check, including an undetermined one.
 */
namespace AmericasLauncher.Services;

public enum UpdateStatus
{
    NotInstalled,
    UpToDate,
    UpdateAvailable,
    Unknown,
}
