using InterLayer.Common.Errors;

namespace InterLayer.Common
{
    // A very interesting interface - I had to create it, because some of parameters in the upper structures still required simple table lines with non gui-like
    // dependancies. But anyway - even though TableLine is not type of the BaseBaseObject - it still can be a Savable object (which is something of more value)
    // so this interface will be used - BaseBaseObject will support it, and TableLines won't (or will - added to the parameter itself).
    public interface IObjectSavable
    {
        SavableErrors IsSavable();
    }
}
