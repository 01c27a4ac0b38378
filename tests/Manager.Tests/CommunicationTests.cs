using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Manager.Main.Communication;
using PhyInterface.Aggregator;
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
                aggregator.ChangeSerialPortValues(port, speed, true);
                aggregator.SaveAggregatorSettings();
            }
        }

        [Fact]
        public void ReadInfo_WithoutInstrumentOnThePort_ReportsNoAnswer()
        {
            using (var silentPort = new StandIn(null))
            {
                ChoosePort(silentPort.Port, 115200);
                var sequence = new ReadInstrumentDataSequence("Read instrument");

                sequence.Execute();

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
            public readonly string Port;
            /// <summary>The commands the stand-in received (its -v log lines starting ">>").</summary>
            public readonly System.Collections.Concurrent.ConcurrentQueue<string> Received = new System.Collections.Concurrent.ConcurrentQueue<string>();

            public StandIn(string generation, string options = "")
            {
                string dir = Path.Combine(Schema.Folder, "instrument-" + generation + "-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Port = Path.Combine(dir, "pc.pty");
                string end = Path.Combine(dir, "instrument.pty");
                socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={end}") { UseShellExecute = false });
                for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(end)); i++)
                    System.Threading.Thread.Sleep(50);
                if (generation == null)
                    return;
                string script = Path.Combine(RepositoryFolder(), "stubs", "Instrument", "instrument.py");
                instrument = new Process { StartInfo = new ProcessStartInfo("python3", $"{script} --port {end} --generation {generation} --state {Path.Combine(dir, "state.json")} --profile . -v {options}") { UseShellExecute = false, RedirectStandardError = true } };
                instrument.ErrorDataReceived += (o, e) => { if (e.Data != null && e.Data.StartsWith(">>")) Received.Enqueue(e.Data); };
                instrument.Start();
                instrument.BeginErrorReadLine();
                System.Threading.Thread.Sleep(500);
            }

            /// <summary>Closes the program's port while the pty still exists, then stops the stand-in.</summary>
            public void Dispose()
            {
                ChoosePort(Port, 115200);
                foreach (var p in new[] { instrument, socat }.Where(x => x != null))
                {
                    if (!p.HasExited)
                        p.Kill();
                    p.WaitForExit(2000);
                }
            }
        }

        private static string RepositoryFolder([CallerFilePath] string thisFile = null)
        {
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
                Assert.Equal(".", sequence.InstrumentData.ProfileCode);
                Assert.False(string.IsNullOrEmpty(sequence.InstrumentData.SerialNumber));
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
            using (var standIn = new StandIn("old", "--line-crc --bad-crc-once"))
            {
                ChoosePort(standIn.Port, 115200);
                var sequence = new UpdateSWSequence();

                sequence.Execute();

                Assert.Equal(StepState.FinishedOK, sequence.SequenceState);
                Assert.Equal(3, sequence.DatasourceTV.Count(n => n is Manager.Database.TVDMeasurement));
                Assert.Equal(2, standIn.Received.Count(l => l.Contains("'MR1;1")));
                Assert.Equal(1, standIn.Received.Count(l => l.Contains("'MR1;2")));
            }
        }
    }
}
