/*
 * Distinguishes local from remote image URLs, valued 0 and 1 respectively.
 */
namespace UnityEngine.Advertisements
{
    public enum ImageURLType {
        Local,
        Remote
    }
}
