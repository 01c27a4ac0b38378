/*
 * Exposes the assembly that contains this class and that assembly's version. Static fields
 * initialize in the order they are written, so Reference is set before Version reads it.
 */
using System;
using System.Reflection;

namespace InterLayer
{
    /// <summary>
    /// Class provides the reference and the version of this assembly.
    /// </summary>
    public static class CoreAssembly
    {
        public static readonly Assembly Reference = typeof(CoreAssembly).Assembly;
        public static readonly Version Version = Reference.GetName().Version;
    }
}
