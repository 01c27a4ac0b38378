/*
 * Two-value choice between picking a single item or several.
 */
namespace InterLayer.BaseClasses
{
    public enum BaseBuildingBlockSelectionMode
    {
        Single, Multiple
    }
}
