namespace InterLayer.Common.Statuses
{
    public enum GenStatus
    {
        Nothing, Pass, Fail, Cancel, Abort, Empty
    }
}
