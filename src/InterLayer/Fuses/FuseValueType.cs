/*
 * Serializable fuse value kinds; ShortCircuitCurrent is set to 1, so LoopImpedance becomes 2.
 */
using System;
namespace InterLayer.Fuses
{
    [Serializable]
    public enum FuseValueType
    {
        ShortCircuitCurrent = 1,
        LoopImpedance,
    }
}
