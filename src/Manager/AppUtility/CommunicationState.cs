/*
 * Lists four outcomes of communication, including firmware incompatibility and outdated
 * instruments.
 */
namespace Manager.AppUtility
{
    public enum CommunicationState { Success, Fail, FwIncompatible, OldInstrument }
}
