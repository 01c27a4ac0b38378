namespace Manager.Controls.Editor
{
    public interface IBasicControl
    {
        /// <summary>
        /// Sets the visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void SetVisible(bool visible);

        void SetAttributeVisible(string attributeName, bool visible);

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="editvalue">The editvalue.</param>
        void SetValue(object editvalue);
    }
}
