namespace InterLayer.BaseClasses
{
    interface IGeneralObject
    {
        // The purpose of this interface is to tell compare with another object
        bool Compare(object obj);

        // The purpose of this method is to start loading mode - so it's known that loading is in progress (so events have to be supressed).
        void Loading(bool loading = true);

        bool IsDirty();
    }
}
