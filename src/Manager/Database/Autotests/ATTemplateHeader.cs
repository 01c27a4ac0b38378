/*
 * An empty subclass of Header that adds no members or behavior.
 */
namespace Manager.Database.Autotests
{
    using Manager.Database.GUIDataHelper;

    public class ATTemplateHeader : Header
    {
    }
}
