/*
 * An empty type used as a toggle key in Configuration's type-keyed dictionary.
 */
namespace Toggling
{
    public class DownloadEnabledBuildConfigToggle
    {
    }
}
