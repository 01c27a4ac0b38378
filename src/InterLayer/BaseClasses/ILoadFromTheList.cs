namespace InterLayer.BaseClasses
{
    // I have to make interface, since I have to have some items loaded before another loaded (input for another)
    public interface ILoadFromTheList
    {
        // Explicit load from list.
        void LoadList(string filePath);
        // Load extension
        void LoadFromSqLite(string path);
    }
}
