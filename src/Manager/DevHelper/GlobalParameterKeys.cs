namespace Manager.DevHelper
{
    /// <summary>
    /// Ids of the parameter data types that get their own editor: the icons shown left and right
    /// of a tree node.
    /// </summary>
    public enum GlobalParameterKeys
    {
        TreeViewIconLeft = 100,
        TreeViewIconRight = 101
    }
}
