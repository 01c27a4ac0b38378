/*
 * Tests shared helpers: a checksum over XML text, the undo/redo action manager and its keyboard
 * handling, value conversion between unit prefixes, an INI file reader and writer, and version
 * comparison. Each test builds its own objects; only the prefix test uses Schema.Folder, which
 * copies the data folder, moves the current directory there and loads the configuration first.
 */
using System.IO;
using System.Xml.Linq;
using InterLayer.Common.UnitsAndPrefixes;
using Manager.Util;
using Manager.Util.UndoRedo;
using Xunit;

namespace Manager.Tests
{
    public class SharedHelperTests
    {
        [Fact]
        public void CRCheck_StoredChecksum_HoldsOverIdAndFormatting_FailsOnChangedValue()
        {
            var crc = new CRCheck();
            var doc = new XElement("Database", new XElement("Object", new XAttribute("Name", "Room 1"), "12.5"));
            // The checksum is taken before the Id attribute holds it, so the first assertion
            // passes only if validation ignores that Id and the output formatting.
            string stored = crc.ToString(crc.Check(doc.ToString()));
            doc.SetAttributeValue("Id", stored);

            Assert.True(crc.IsValid(stored, crc.Check(doc.ToString(SaveOptions.None))));
            doc.Element("Object").Value = "12.6";
            Assert.False(crc.IsValid(stored, crc.Check(doc.ToString())));
        }

        [Fact]
        public void UserActionManager_UndoThenRedo_RestoresValue_NewActionClearsRedo()
        {
            int value = 5;
            var manager = new UserActionManager(10);
            // The value is changed by hand before registering; the action records 7 as new and 5
            // as old.
            value = 7;
            manager.Do(new CompletedUserActionWithSavedValues<int>(7, 5, v => { value = v; return true; }, v => { value = v; return true; }));

            Assert.True(manager.Undo());
            Assert.Equal(5, value);
            Assert.True(manager.Redo());
            Assert.Equal(7, value);

            // After this Undo the value is 5; the new action sets 9 and is expected to clear the
            // redo step.
            manager.Undo();
            manager.Do(new UserActionWithSavedValues<int, int>(9, 5, v => { value = v; return true; }, v => { value = v; return true; }));
            Assert.Equal(9, value);
            Assert.False(manager.Redo());
        }

        [Theory]
        [InlineData("0.5 kOhm", "Ohm", "", "500 Ohm")]
        [InlineData("<20 mA", "A", "", "<0.02 A")]
        [InlineData("2300 V", "V", "k", "2.3 kV")]
        public void StoredValue_ConvertedBetweenPrefixes(string stored, string unit, string prefix, string expected)
        {
            // Read for its side effect: copying the data folder and loading the configuration
            // before StoredValue is used.
            var _ = Schema.Folder;
            var converted = new StoredValue(stored).ConvertToNewPrefix(new UnitAndPrefixes(unit, prefix));

            Assert.Equal(expected, converted.ToString());
        }

        [Fact]
        public void IniFile_WrittenKeys_ReadBackBySection_ReplacedNotRepeated()
        {
            // A random, not yet existing folder keeps runs apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Program.ini");
            var ini = new IniFile(path);
            ini.Write("Language", "EN-US", "Settings");
            ini.Write("Region", "1", "Settings");
            ini.Write("Language", "DE-DE", "Settings");
            ini.Write("Language", "FR-FR", "Other");

            // The lowercase key still finds "Language", a missing key gives an empty string, and
            // the write to section Other leaves Settings unchanged.
            Assert.Equal("DE-DE", new IniFile(path).Read("language", "Settings"));
            Assert.Equal("1", new IniFile(path).Read("Region", "Settings"));
            Assert.Equal(string.Empty, new IniFile(path).Read("Missing", "Settings"));
            Assert.Single(File.ReadAllLines(path), l => l.StartsWith("Language=DE"));
        }

        [Fact]
        public void UndoRedoKeys_OtherCtrlShortcut_IsPassedOn_CtrlZUndoes()
        {
            int value = 7;
            var manager = new UserActionManager(10);
            manager.Do(new CompletedUserActionWithSavedValues<int>(7, 5, v => { value = v; return true; }, v => { value = v; return true; }));

            // Other Ctrl shortcuts return false and leave the value as it was.
            Assert.False(UndoRedoHelper.HandleUndoRedoKeys(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F11, manager));
            Assert.Equal(7, value);
            Assert.True(UndoRedoHelper.HandleUndoRedoKeys(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z, manager));
            Assert.Equal(5, value);
        }

        [Fact]
        public void VersionNumber_WithExtraPart_IsNewerThanItsPrefix()
        {
            Assert.True(new RenreNex.VersionNumber("1.2.3.1").CompareTo(new RenreNex.VersionNumber("1.2.3")) > 0);
        }
    }
}
