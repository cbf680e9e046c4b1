/*
 * Spine blend modes; normal is zero, so it is the default.
 */
namespace Spine
{
    public enum BlendMode
    {
        normal, additive, multiply, screen
    }
}
