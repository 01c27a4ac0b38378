/*
 * Bit flags for the four rectangle corners; All (15) combines them.
 */
namespace Manager.DevHelper
{
    public enum RectangleEdgeFilter : int
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = 15,
    }
}
