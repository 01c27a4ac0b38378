/*
 * Small static helpers: the current Windows account name without its domain prefix, a new
 * temporary file location, and a mapping from a success flag to ThreeStateStatus.
 */
using System;
using System.IO;
using Manager.AppUtility;
using ResourceDealer;
using Ionic.Zip;

namespace Manager.Main
{
    public static class Common
    {
        /// <summary>
        /// Gets the current user name.
        /// </summary>
        public static string CurrentUserName
        {
            get
            {
                System.Security.Principal.WindowsIdentity CurrentUser = System.Security.Principal.WindowsIdentity.GetCurrent();

                // try to log the user who performed the action
                String createdBy = String.Empty;
                try
                {
                    int firstBackslash = CurrentUser.Name.IndexOf('\\') + 1;
                    createdBy = CurrentUser.Name.Substring(firstBackslash);
                }
                catch { }
                return createdBy;
            }
        }
        /// <summary>
        /// GetTempDatabaseFileInfo
        /// </summary>
        public static FileInfo GetTempDatabaseFileInfo()
        {
            // Only a path in the temp folder, named by a new GUID with no extension, is built; no
            // file is created.
            return new FileInfo(System.IO.Path.GetTempPath() + Guid.NewGuid().ToString());
        }
        public static ThreeStateStatus GetThreeStateStatus(Boolean success)
        {
            if(success)
                return ThreeStateStatus.Success;
            else
                return ThreeStateStatus.Failure;
        }
    }

}
