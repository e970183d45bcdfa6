/*
 * Result of CheckForUpdate: failed, no newer release, or a newer one available.
 */
namespace ElnoRia
{
    public enum UpdateStatus
    {
        Failed,
        UpToDate,
        NewVersion,
    }
}
