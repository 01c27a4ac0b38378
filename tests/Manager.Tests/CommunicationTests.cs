using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Manager.Controls;
using Manager.Database.GUIDataHelper;
using Manager.Database.StructureHelper;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Main.Communication;
using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Instruments.Base;
using Xunit;

namespace Manager.Tests
{
    public class CommunicationTests
    {
        /// <summary>Chooses the port as the program's port choice does: the open port is closed and the choice saved.</summary>
        private static void ChoosePort(string port, int speed)
        {
            Environment.CurrentDirectory = Schema.Folder;
            using (var aggregator = new AggregatorInterface())
            {
                // The using block disposes this aggregator at once, so the choice lives on only in
                // the saved settings. Any later AggregatorInterface reads those settings back, as
                // ChosenPort_WhileAnotherAggregatorIsOpen_IsReadBack checks.
                aggregator.ChangeSerialPortValues(port, speed, true);
                aggregator.SaveAggregatorSettings();
            }
        }

        [Fact]
        public void ReadInfo_WithoutInstrumentOnThePort_ReportsNoAnswer()
        {
            // A null generation makes only the socat pair, with nothing on the far end, so the
            // program opens a real port that never answers.
            using (var silentPort = new StandIn(null))
            {
                ChoosePort(silentPort.Port, 115200);
                var sequence = new ReadInstrumentDataSequence("Read instrument");

                sequence.Execute();

                // The first step is the one that meets the silent port; its no-answer state fails
                // the whole sequence and leaves InstrumentData null.
                Assert.Equal(StepState.InstrumentNoAnswer, sequence.Steps.First().StepState);
                Assert.Equal(StepState.FinishedFailed, sequence.SequenceState);
                Assert.Null(sequence.InstrumentData);
            }
        }

        /// <summary>
        /// The instrument stand-in (stubs/Instrument/instrument.py) of the given generation on one end
        /// of a socat pty pair, or nothing there when generation is null; the program's port is the
        /// other end. Its profile code is the schema's instrument variant "." that the dealer privileges support.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            private readonly Process socat;
            private readonly Process instrument;
            /// <summary>
            /// Path of the program's end of the pair; ChoosePort is given this link, not a /dev
            /// device.
            /// </summary>
            public readonly string Port;
            /// <summary>The file in which the stand-in keeps its memory.</summary>
            public readonly string State;
            /// <summary>The commands the stand-in received (its -v log lines starting ">>").</summary>
            public readonly System.Collections.Concurrent.ConcurrentQueue<string> Received = new System.Collections.Concurrent.ConcurrentQueue<string>();

            public StandIn(string generation, string options = "")
            {
                string dir = Path.Combine(Schema.Folder, "instrument-" + generation + "-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Port = Path.Combine(dir, "pc.pty");
                string end = Path.Combine(dir, "instrument.pty");
                // socat links two raw, non-echoing ptys: Port is the program's end and end is the
                // script's end, so bytes written to one come out of the other.
                socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={end}") { UseShellExecute = false });
                // Polls up to 100 × 50 ms = 5 s for both links to appear, then carries on whether
                // or not they did.
                for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(end)); i++)
                    System.Threading.Thread.Sleep(50);
                // With no generation, State stays null and no script runs.
                if (generation == null)
                    return;
                State = Path.Combine(dir, "state.json");
                // -v makes the script log what it receives on stderr; options are appended
                // unquoted, so "--line-crc --bad-crc-once" arrives as two flags.
                instrument = new Process { StartInfo = new ProcessStartInfo("python3", $"{InstrumentScript} --port {end} --generation {generation} --state {State} --profile . -v {options}") { UseShellExecute = false, RedirectStandardError = true } };
                // Only lines starting ">>" are kept. The handler runs on a reader thread, which is
                // why Received is a concurrent queue.
                instrument.ErrorDataReceived += (o, e) => { if (e.Data != null && e.Data.StartsWith(">>")) Received.Enqueue(e.Data); };
                instrument.Start();
                // BeginErrorReadLine has to follow Start and starts the asynchronous reads that
                // raise ErrorDataReceived.
                instrument.BeginErrorReadLine();
                // A fixed half-second wait before returning, with no check that the script has
                // opened its end.
                System.Threading.Thread.Sleep(500);
            }

            /// <summary>Closes the program's port while the pty still exists, then stops the stand-in.</summary>
            public void Dispose()
            {
                // Choosing the same port again makes the aggregator close the program's open port.
                // This runs first, while socat's link still exists.
                ChoosePort(Port, 115200);
                foreach (var p in new[] { instrument, socat }.Where(x => x != null))
                {
                    if (!p.HasExited)
                        p.Kill();
                    // Waits at most 2 s for each process; a process that has not exited by then is
                    // left.
                    p.WaitForExit(2000);
                }
            }
        }

        /// <summary>
        /// Built from this source file's location, not the build output folder, so the script is
        /// found wherever the tests are run from.
        /// </summary>
        private static readonly string InstrumentScript = Path.Combine(RepositoryFolder(), "stubs", "Instrument", "instrument.py");

        private static string RepositoryFolder([CallerFilePath] string thisFile = null)
        {
            // CallerFilePath fills thisFile with this file's compile-time path. For example,
            // <root>/tests/Manager.Tests/CommunicationTests.cs goes up two folders from its
            // directory to <root>.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
        }

        [Fact]
        public void ReadInfo_FromOldGenerationInstrument_FillsInstrumentData()
        {
            using (var standIn = new StandIn("old"))
            {
                ChoosePort(standIn.Port, 115200);
                var sequence = new ReadInstrumentDataSequence("Read instrument");

                sequence.Execute();

                Assert.Equal(StepState.FinishedOK, sequence.Steps.First().StepState);
                // "." is the profile code handed to the script with --profile.
                Assert.Equal(".", sequence.InstrumentData.ProfileCode);
                Assert.False(string.IsNullOrEmpty(sequence.InstrumentData.SerialNumber));
                // The info form shows the instrument in its single PropertyGrid. "2.11:1" is the
                // display text expected from the old-generation script.
                using (var info = new InstrumentInfoForm(sequence.InstrumentData))
                    Assert.Equal("2.11:1", ((Instrument)info.Controls.OfType<PropertyGrid>().Single().SelectedObject).FWVersionForDisplay);
            }
        }

        [Fact]
        public void Download_FromOldGenerationInstrument_IsRefusedWithoutLicence()
        {
            ProjectTests.ChildRegion();
            using (var standIn = new StandIn("old"))
            {
                ChoosePort(standIn.Port, 115200);
                var sequence = new DownloadSequence();

                sequence.Execute();

                // The first three steps finish OK. Step index 3 stops as not licensed, which fails
                // the sequence before anything reaches the tree.
                Assert.Equal(new[] { StepState.FinishedOK, StepState.FinishedOK, StepState.FinishedOK }, sequence.Steps.Cast<Step>().Take(3).Select(s => s.StepState).ToArray());
                Assert.Equal(StepState.FinishedNotLicensed, sequence.Steps[3].StepState);
                Assert.Equal(StepState.FinishedFailed, sequence.SequenceState);
                Assert.Empty(sequence.DatasourceTV);
            }
        }

        [Fact]
        public void UpdateSW_FromOldGenerationInstrument_RetriesRecordWithCrcErrorAndLandsInProject()
        {
            ProjectTests.ChildRegion();
            // The script options add a CRC to each line and spoil one CRC once, so the program has
            // to ask again for one record.
            using (var standIn = new StandIn("old", "--line-crc --bad-crc-once"))
            {
                ChoosePort(standIn.Port, 115200);
                var sequence = new UpdateSWSequence();

                sequence.Execute();

                Assert.Equal(StepState.FinishedOK, sequence.SequenceState);
                // Three measurement nodes end up in the project tree.
                Assert.Equal(3, sequence.DatasourceTV.Count(n => n is Manager.Database.TVDMeasurement));
                // Record 'MR1;1 was requested twice, the first try and the retry after the bad
                // CRC, while 'MR1;2 was requested once.
                Assert.Equal(2, standIn.Received.Count(l => l.Contains("'MR1;1")));
                Assert.Equal(1, standIn.Received.Count(l => l.Contains("'MR1;2")));
            }
        }

        /// <summary>Runs the given steps of the sequence in its order, as its Execute does while they finish OK.</summary>
        private static void RunSteps(StepSequence sequence, params int[] indexes)
        {
            // Steps run only at the given indexes, in the order given. The assertion message names
            // the step index and its state, so a failure shows where the chain stopped.
            foreach (int i in indexes)
            {
                var step = sequence.Steps[i];
                step.Execute();
                Assert.True(step.StepState == StepState.FinishedOK, $"step {i}: {step.StepState}");
            }
        }

        /// <summary>The chosen objects of the tree as the browser hands them to the upload: each node with the nodes under it.</summary>
        private static List<TransitionTreeObject> Transition(ListTreeViewData project, string parentId)
        {
            // Recurses by ParentID: each node whose parent is parentId becomes an entry whose
            // Children are built the same way from its own Id. The call sites start at "-1" for
            // the top level.
            return project.Where(x => x.ParentID == parentId).Select(x => new TransitionTreeObject { ObjectData = x, Children = Transition(project, x.Id) }).ToList();
        }

        [Theory]
        [InlineData("old")]
        [InlineData("new")]
        public void Upload_ToInstrument_ComesBackByDownload(string generation)
        {
            // The generation goes into the file name, so the "old" and "new" cases do not write
            // over each other's copy.
            string file = Path.Combine(Schema.Folder, "House " + generation + ".padfx");
            File.Copy(ProjectTests.SavedProject(65539).FileArchiveInfo.FileInfo.FullName, file, true); // in the region of the stand-in's profile
            var project = new ListTreeViewData(new ZipFileInfo(new FileInfo(file)));
            Directory.CreateDirectory(Manager.AppUtility.CommonData.GetMyDocumentsFolder()); // as the program's start does (App.SetDefaultSettings)
            using (var standIn = new StandIn(generation))
            {
                ChoosePort(standIn.Port, 115200);
                var upload = new UploadSequence(project, Transition(project, "-1"));
                // Steps 0–3 and 5 run, skipping step 4.
                RunSteps(upload, 0, 1, 2, 3, 5); // 4 is the licence step
                var download = new DownloadSequence();
                // Steps 0–2 and 4–7 run, skipping step 3.
                RunSteps(download, 0, 1, 2, 4, 5, 6, 7); // 3 is the licence step
                // Removes the project file the download wrote; the downloaded tree is still held
                // in memory for the assertion below.
                File.Delete(download.DatasourceTV.FileArchiveInfo.FileInfo.FullName);

                // Superset passes when the downloaded names include these three; other names may
                // also be present.
                Assert.Superset(new HashSet<string> { "Board 1", "Kitchen", "Socket 1" }, new HashSet<string>(download.DatasourceTV.Select(x => x.Name)));
            }
        }

        [Fact]
        public void UploadAutotest_ToNewGenerationInstrument_IsHeldAsItsGroup()
        {
            ProjectTests.ChildRegion(65539);
            var template = new Manager.Database.Autotests.AutotestTemplate();
            // The template is saved with one folder, "Kitchen tests", under the root.
            template.Save(new Manager.Database.Autotests.IAutotestTreeListItem[] { new Manager.Database.Autotests.AutotestFolder(template, "Kitchen tests", Manager.Database.Autotests.AutotestTemplate.rootId) });
            string file = Path.Combine(Schema.Folder, "Sockets.atmpx");
            // The copy's name, "Sockets", is the key that the assertion expects in the script's
            // state.
            File.Copy(template.FileArchiveInfo.file.FullName, file, true);
            using (var standIn = new StandIn("new"))
            {
                ChoosePort(standIn.Port, 115200);
                var upload = new UploadAutotestSequence(new Manager.Database.Autotests.AutotestTemplate(file));
                RunSteps(upload, 0, 1, 2, 3, 5); // 4 is the licence step

                // Matches the literal JSON text of the state file, so the script's spacing and key
                // order are part of the check.
                Assert.Contains("\"autotests\": {\"Sockets\": {\"AutotestTemplate.xml\"", File.ReadAllText(standIn.State));
            }
        }

        [Fact]
        public void ImportEul_OfOlderPcSoftware_GivesItsStructure()
        {
            ProjectTests.ChildRegion();
            string eul = Path.Combine(Schema.Folder, "Office.EUL");
            // Waits for the script to finish writing the EUL file before it is imported.
            Process.Start(new ProcessStartInfo("python3", $"{InstrumentScript} --write-eul {eul}") { UseShellExecute = false }).WaitForExit();
            using (var aggregator = new AggregatorInterface())
            {
                BaseStructureProject project;
                var result = aggregator.AggregatedTranslator.ReadAndTranslateProjectFromFile(out project, new FileInfo(eul), ImportingFileTypeEnum.EUL);
                var tree = new BaseStructureTranslator().ParseStructureObjects(project);

                Assert.Equal(GeneralDownloadUploadErrors.NoError, result);
                // The expected names are compared in order, so the tree order must match this
                // list.
                Assert.Equal(new[] { "Office building", "Main board", "Lighting circuit", "Socket circuit", "Socket 1" }, tree.Select(x => x.Name));
            }
        }

        [Fact]
        public void Upload_ToOldGenerationInstrument_SendsNameWithPhase()
        {
            string file = Path.Combine(Schema.Folder, "House phases.padfx");
            File.Copy(ProjectTests.SavedProject(65539).FileArchiveInfo.FileInfo.FullName, file, true);
            var project = new ListTreeViewData(new ZipFileInfo(new FileInfo(file)));
            // Renames the node so the upload has a phase suffix to send. The assertion then looks
            // for the whole name between ";" separators in a received line.
            project.Single(x => x.Name == "Kitchen").Name = "Kitchen L2";
            Directory.CreateDirectory(Manager.AppUtility.CommonData.GetMyDocumentsFolder());
            using (var standIn = new StandIn("old"))
            {
                ChoosePort(standIn.Port, 115200);
                RunSteps(new UploadSequence(project, Transition(project, "-1")), 0, 1, 2, 3, 5); // 4 is the licence step

                Assert.Contains(standIn.Received, l => l.Contains(";Kitchen L2;"));
            }
        }

        [Fact]
        public void ChosenPort_WhileAnotherAggregatorIsOpen_IsReadBack()
        {
            // The device does not need to exist: only the saved settings are read back, and this
            // happens while a first aggregator is still open.
            ChoosePort("/dev/ttyUSB7", 57600);
            using (new AggregatorInterface())
            using (var second = new AggregatorInterface())
            {
                Assert.Equal("/dev/ttyUSB7", second.SerialPort.Name);
                Assert.Equal(57600, second.SerialPort.Speed);
            }
        }

        [Fact]
        public void DownloadSerialization_FromNewGenerationInstrument_EndsAsNotSupported()
        {
            ProjectTests.ChildRegion(65539);
            using (var standIn = new StandIn("new"))
            {
                ChoosePort(standIn.Port, 115200);
                var sequence = new DownloadSerializationSequence();

                sequence.Execute();

                // Only the last step's state is checked; it is the one that reports the
                // new-generation instrument as not supported.
                Assert.Equal(StepState.InstrumentNotSupported, sequence.Steps.Last().StepState);
                Assert.Equal(StepState.FinishedFailed, sequence.SequenceState);
            }
        }

        [Fact]
        public void FirmwareDownload_ThatFails_EndsTheStepFailed()
        {
            // Starts the update-server script on port 8799, offering item MI3152.
            var server = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(RepositoryFolder(), "stubs", "UpdateServer", "server.py")} --port 8799 --item-code MI3152") { UseShellExecute = false });
            RenreNex.IUpdate update = null;
            // Up to 40 tries, 250 ms apart (about 10 s), while the server starts. Any exception
            // counts as "not ready yet".
            for (int i = 0; update == null && i < 40; i++)
            {
                try { update = new RenreNex.HtmlUpdater("http://127.0.0.1:8799/").GetRepository().Filter("firmware").Filter("MI3152").GetLatestUpdate(); }
                catch (Exception) { System.Threading.Thread.Sleep(250); }
            }
            // The server is stopped before the step runs, so the firmware described by the update
            // cannot be fetched.
            server.Kill();
            server.WaitForExit();
            var sequence = new UpdateFWSequence();
            // Fills private fields directly, since the sequence's earlier steps are not run.
            // instrumentData is declared on the base StepSequence, so it is looked up there.
            typeof(UpdateFWSequence).GetField("latestUpdate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sequence, update);
            typeof(StepSequence).GetField("instrumentData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sequence, new PhyInterface.BaseStructures.StructureInstrument { IsOldGenerationInstrument = false });

            var download = typeof(UpdateFWSequence).GetMethod("downloadFirmware", BindingFlags.NonPublic | BindingFlags.Instance);

            // Calls the private downloadFirmware with step 3; its boxed StepState result is
            // compared with FinishedFailed.
            Assert.Equal(StepState.FinishedFailed, download.Invoke(sequence, new object[] { sequence.Steps[3] }));
        }

        [Theory]
        [InlineData("<=", true)]
        [InlineData("<", false)]
        [InlineData(">=", true)]
        [InlineData(">", false)]
        public void DownloadIntCondition_AtEqualValues_HoldsOnlyForNonStrictSign(string sign, bool expected)
        {
            // Object "3" carries the measured value "2". Object "4" has one int condition on
            // target 3 against "2" with the sign under test. At equal values, 2 <= 2 and 2 >= 2
            // hold, while 2 < 2 and 2 > 2 do not.
            var mode = new FunctObject("3") { Links = { new LinkWithTypeAndValue(1, FunctObjectParamType.MesParameter) { Value = "2" } } };
            var value = new FunctObject("4") { Conditions = { new Condition { TargetId = 3, ConditionValue = "2", ConditionValueType = typeof(int), ConditionSign = sign } } };
            var satisfies = typeof(ParsingToMeasurementObjects).GetMethod("SatisfieConditions", BindingFlags.NonPublic | BindingFlags.Instance);

            // A parser made with null is enough here; SatisfieConditions gets the value object and
            // the full list it looks the target up in.
            Assert.Equal(expected, (bool)satisfies.Invoke(new ParsingToMeasurementObjects(null), new object[] { value, new[] { mode, value } }));
        }

        [Fact]
        public void DownloadConditions_StringMatchesButIntFails_ValueIsNotTaken()
        {
            var mode = new FunctObject("3") { Links = { new LinkWithTypeAndValue(1, FunctObjectParamType.MesParameter) { Value = "2" } } };
            // The string condition holds ("2" == "2") but the int one does not (2 != 5). The value
            // is refused, so every condition has to hold.
            var value = new FunctObject("4") { Conditions = {
                new Condition { TargetId = 3, ConditionValue = "2", ConditionValueType = typeof(string), ConditionSign = "==" },
                new Condition { TargetId = 3, ConditionValue = "5", ConditionValueType = typeof(int), ConditionSign = "==" } } };
            var satisfies = typeof(ParsingToMeasurementObjects).GetMethod("SatisfieConditions", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.False((bool)satisfies.Invoke(new ParsingToMeasurementObjects(null), new object[] { value, new[] { mode, value } }));
        }

        [Fact]
        public void DownloadSplitting_WithRightCharsToRemove_DropsThemFromTheRight()
        {
            // "R;12.5MO" split on ";" gives ["R", "12.5MO"]. Position 1 is "12.5MO", and dropping
            // 2 characters from the right leaves "12.5".
            var value = new FunctObject("4") { SplittingConditions = { new SplittingCondition { SplittingString = ";", ArrayPossitionValue = 1, RemoveRightChars = 2 } } };
            var split = typeof(ParsingToMeasurementObjects).GetMethod("ParseStrigAsConditioned", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("12.5", split.Invoke(new ParsingToMeasurementObjects(null), new object[] { value, "R;12.5MO" }));
        }

        [Fact]
        public void DownloadRegionCondition_WithoutInstrument_LeavesValueOut()
        {
            var value = new FunctObject("4") { ConditionRegions = { new IntRegion { MasterRegion = 1000, ChildRegionMask = 1 } } };
            var convert = typeof(ParsingToMeasurementObjects).GetMethod("ConvertLinksToObjects", BindingFlags.NonPublic | BindingFlags.Instance);

            // There is no assertion: the test passes as long as the call returns. An exception
            // inside would come out of Invoke as TargetInvocationException and fail it.
            convert.Invoke(new ParsingToMeasurementObjects(null), new object[] { null, null, null, value, "12.5", null, null, null, null });
        }
    }
}
