namespace Manager.ExtendedControls
{
    public interface IPropertyParameterControl
    {
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        Database.PropertyParameter Parameter { get; set; }
    }
}
