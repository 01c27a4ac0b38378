namespace Manager.AppUtility
{
    public enum GlobalParameterType
    {
        /// <summary>
        /// 测量参数
        /// </summary>
        MeasurementParameter,

        /// <summary>
        /// 回路参数
        /// </summary>
        StructureParameter,

        /// <summary>
        /// 限值类型参数
        /// </summary>
        Limit,

        /// <summary>
        /// 结果类型参数
        /// </summary>
        Result,

        /// <summary>
        /// 剖面图的图形参数
        /// </summary>
        ProfilGlobalParameter
    }
}
