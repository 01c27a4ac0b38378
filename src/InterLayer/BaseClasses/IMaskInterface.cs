/*
 * Contract for computing a region mask, returned as a 64-bit long.
 */
namespace InterLayer.BaseClasses
{
    interface IMaskInterface
    {
        long CalculateRegionMask();
    }
}
