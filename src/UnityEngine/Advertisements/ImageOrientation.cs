/*
 * Declares two ad image orientations, Landscape as 0 and Portrait as 1.
 */
namespace UnityEngine.Advertisements
{
    public enum ImageOrientation {
        Landscape,
        Portrait
    }
}
