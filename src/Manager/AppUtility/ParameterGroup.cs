/*
 * Numbers parameter groups 1 to 6, leaving default zero unnamed.
 */
namespace Manager.AppUtility
{
    public enum ParameterGroup
    {
        Results = 1,
        SubResults = 2,
        Parameters = 3,
        Limits = 4,
        RCD = 5,
        Fuse = 6
    }
}
