/*
 * Two-value outcome that GetManifest returns to show whether the download worked.
 */
namespace ElnoRia
{
    public enum OperationResult
    {
        Success,
        Failed
    }
}
