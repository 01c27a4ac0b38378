using System;

namespace Manager.AppUtility
{
    [Serializable]
    public enum Status
	{
        Nothing,                    // Zustand; nicht installiert
        Pass,                       // Zustand; Pass.
        Fail                        // Zustand; Fail.
	}
}
