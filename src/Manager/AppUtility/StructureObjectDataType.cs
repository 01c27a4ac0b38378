/*
 * Lists structure object data kinds as implicitly numbered members, so StructureObject is zero and
 * inserting or reordering members shifts every later value.
 */
namespace Manager.AppUtility
{

    public enum StructureObjectDataType
    {
        StructureObject, // 电气回路ID
        Function, // 测量类型
        Autotest, // autoseqID 
        /// <summary>
        /// None is fourth, value 3, so a default instance means StructureObject, not None.
        /// </summary>
        None,
        RootNodeValues,
        NodeValues,
        TvdWithoutData,
        KS,
        H_ST,
        U_2,
        U_UP,
        R2_4,
        R2_7,
        R2P2_4,
        R2P2_7,
        P2_4,
        P2_7,
        S_2,
        S_4,
        S_7,
        V_2,
        V_4,
        V_7,
        R_2,
        U_3,
        U_3S,
        U_4,
        U_5,
        V_5,
        H_S_3,
        H_S_4,
        H_R_2,
        H_V_2,
        H_V_4,
        H_L_3,
        H_L_4,
        H_L_2,
        H_D_3,
        H_D_4,
        H_D_2,
        H_F_0,
        H_U_3,
        H_U_4,
        H_U_2,
        H_S_2,
        H_U_UP,
        G_4,
        G_2,
        F_2,
        G_3
    }
}
