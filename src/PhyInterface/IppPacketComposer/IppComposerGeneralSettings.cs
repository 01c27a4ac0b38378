namespace PhyInterface.IppPacketComposer
{
    /// <summary>
    /// Conatains some basic settings for Ipp Connections.
    /// </summary>
    public static  class IppComposerGeneralSettings
    {
        public const int SendTimeOutMiliseconds = 5000; //saving data on crr can take a lot of time
        public const int RecTimeOutMiliseconds = 5000; 
        public const int CommRetrys = 4; //retry 
    }
}
