/*
 * Four ad image types, valued 0 to 3 in declaration order.
 */
namespace UnityEngine.Advertisements
{
    public enum ImageType {
        Frame,
        Base,
        Close,
        CloseActiveArea
    }
}
