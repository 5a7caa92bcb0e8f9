/*
 * Three ad show outcomes; Failed is 0, so the default value is Failed.
 */
namespace UnityEngine.Advertisements
{
    public enum ShowResult {
        Failed,
        Skipped,
        Finished
    }
}
