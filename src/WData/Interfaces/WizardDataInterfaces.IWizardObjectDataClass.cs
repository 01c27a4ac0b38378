/*
 * Pairs the stored data and the table list that a wizard object carries as its data.
 */
namespace WData.Interfaces
{
    public interface IWizardObjectDataClass
    {
        BindingListStoredData WizardStoredData { get; set; }
        WizardTableList WizardTables { get; set; }
    }
}
