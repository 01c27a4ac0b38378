/*
 * Keeps a persistent list of message strings, stored as XML in a per-user application-data file.
 * The first read of Messages loads the file through PrepareKilledMessages, creating an empty file
 * if it is missing or unreadable. AddMessage appends to that in-memory list and rewrites the whole
 * file from it, so Messages must be read first.
 */
using System;
using System.Xml.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace Manager.WindowsComponents {
    [Serializable]
    public class KilledMessages {
        static XDocument savedMessages;
        const string _saveFileName = "KilledMessages.bin";
        /// <summary>
        /// The path is the application-data folder, then company and short app name subfolders; the
        /// file holds XML text despite its extension.
        /// </summary>
        static readonly string _saveFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppUtility.ApplicationInfoMask.AppInfo.Company,
                                                        AppUtility.ApplicationInfoMask.AppInfo.AppShortName, _saveFileName);

        static List<string> _messages = null;
        public static List<string> Messages {
            get {
                // The file is loaded only once, and later reads return the cached list.
                if(_messages == null)
                    PrepareKilledMessages();
                return _messages;
            }
        }

        static void PrepareKilledMessages() {
            try {
                if(File.Exists(_saveFile))
                    savedMessages = XDocument.Load(_saveFile, LoadOptions.PreserveWhitespace);
                else {
                    Directory.CreateDirectory(Path.GetDirectoryName(_saveFile));
                    savedMessages = new XDocument();
                    savedMessages.Add(new XElement(KilledMessagesXmlStrings.ELEMENT_ALLKILLEDMESSAGES));
                    savedMessages.Save(_saveFile);
                }
            } catch(Exception ex) {
                // Any load or save failure is logged and replaced by a fresh file with only the
                // root element, so earlier content is overwritten.
                Util.MLogger.WriteError("Saving the killed messages data file " + _saveFile + " went wrong", ex);
                Directory.CreateDirectory(Path.GetDirectoryName(_saveFile));
                savedMessages = new XDocument();
                savedMessages.Add(new XElement(KilledMessagesXmlStrings.ELEMENT_ALLKILLEDMESSAGES));
                savedMessages.Save(_saveFile);
            }
            _messages = new List<string>();
            if(savedMessages != null) {
                try {
                    // Matches KilledMessage elements at any depth, and each one's text becomes an
                    // entry, duplicates included.
                    foreach(XElement cur_message in savedMessages.Descendants(KilledMessagesXmlStrings.ELEMENT_KILLEDMESSAGE))
                        _messages.Add(cur_message.Value);
                } catch(Exception) {
                    // If reading fails partway, the file is reset, but entries already read stay
                    // in the list.
                    savedMessages = new XDocument();
                    savedMessages.Add(new XElement(KilledMessagesXmlStrings.ELEMENT_ALLKILLEDMESSAGES));
                    savedMessages.Save(_saveFile);
                }
            }
        }

        static class KilledMessagesXmlStrings {
            internal const string ELEMENT_ALLKILLEDMESSAGES = "KilledMessages";
            internal const string ELEMENT_KILLEDMESSAGE = "KilledMessage";
        }

        internal static void AddMessage(string messageToKill) {
            // While the list is still null, nothing is recorded or saved.
            if(_messages != null) {
                if(!_messages.Contains(messageToKill))
                    _messages.Add(messageToKill);
                try {
                    if(!File.Exists(_saveFile))
                        Directory.CreateDirectory(Path.GetDirectoryName(_saveFile));
                    // Rebuilt from the full list each time, so the file mirrors memory instead of
                    // being appended to.
                    savedMessages = new XDocument();
                    savedMessages.Add(new XElement(KilledMessagesXmlStrings.ELEMENT_ALLKILLEDMESSAGES));

                    foreach(string cur_message in _messages) {
                        savedMessages.Element(KilledMessagesXmlStrings.ELEMENT_ALLKILLEDMESSAGES).Add(new XElement(KilledMessagesXmlStrings.ELEMENT_KILLEDMESSAGE, cur_message));
                    }
                    savedMessages.Save(_saveFile);
                } catch(Exception ex) {
                    // The message stays in memory for this session even if saving fails.
                    Util.MLogger.WriteError("Saving the killed messages data file " + _saveFile + " went wrong", ex);
                }
            }
        }
    }
}
