using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Reports;
using Reports.Interfaces;
using Xunit;

namespace Manager.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The plug-ins build into the program's Reports folder (out/Reports above the test output).
        /// ReportPluginManager searches beside the running program, which under the test host is
        /// the host's own folder, so each plug-in file is handed to its loader directly.
        /// </summary>
        private static string[] PluginFiles()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "out", "Reports");
                if (Directory.Exists(candidate) && Directory.GetFiles(candidate, "*.dll").Any())
                    return Directory.GetFiles(candidate, "*.dll");
            }
            return new string[0];
        }

        [Fact]
        public void PluginManager_LoadsEveryPlugin_WithItsCertificate()
        {
            var _ = Schema.Folder;
            string[] files = PluginFiles();
            var load = typeof(ReportPluginManager).GetMethod("createReportPluginInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            var manager = new ReportPluginManager();

            var plugins = files.Select(f => (IReportPlugin)load.Invoke(manager, new object[] { f })).ToList();

            Assert.Equal(7, files.Length);
            Assert.All(plugins, p => Assert.NotNull(p?.CertificateDefinition));
            Assert.Equal(files.Length, plugins.Select(p => p.CertificateName).Distinct().Count());
        }
    }
}
