/*
 * Defines a wizard object with numeric and string identifiers, a parent link, attached data, and a
 * modified flag.
 */
namespace WData.Interfaces
{
    public interface IWizardObject
    {
        int ObjectID { get; set; }
        string Name { get; set; }
        string Id { get; set; }
        string ParentId { get; set; }
        string MainWizardStructureObjectId { get; set; }
        IWizardObjectDataClass WizardObjectData { get; set; }
        bool Modified { get; set; }
        IWizardObject ParentObject { get; set; }
        /// <summary>
        /// Has no setter, so each implementation fixes its own object type.
        /// </summary>
        WizardObjectType ObjectType { get; }
    }
}
