using System;
using System.Collections.Generic;
using System.Text;
using Manager.Main.ApplicationStructureTranslator;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace Manager.Main.Communication
{
    /// <summary>
    /// An upload or download that the instrument side refused, with the error and the objects it concerns.
    /// </summary>
    public class CommunicationException : Exception
    {
        public GeneralDownloadUploadErrors Error { get; private set; }
        public List<BaseStructureErrorHolder> ErrorHolders { get; private set; }

        public CommunicationException(GeneralDownloadUploadErrors error, List<BaseStructureErrorHolder> errorHolders)
            : base(error.ToString())
        {
            Error = error;
            ErrorHolders = errorHolders ?? new List<BaseStructureErrorHolder>();
        }

        /// <summary>
        /// The error as text, then one line for each object it concerns.
        /// </summary>
        public string GetMessage()
        {
            var sb = new StringBuilder(Error.ToFormatedString());
            foreach (var holder in ErrorHolders)
            {
                sb.AppendLine();
                sb.Append(holder.Error.ToFormatedString());
                if (!string.IsNullOrEmpty(holder.Memo))
                {
                    sb.Append(": " + holder.Memo);
                }
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// The button chosen in a two-button dialog (Prompt.ShowDoubleDialog).
    /// </summary>
    public static class OutputResult
    {
        public const int DeviceSwitch1 = 1;
        public const int DeviceSwitch2 = 2;
    }
}
