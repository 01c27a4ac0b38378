/*
 * Stand-in for SharpSvn (the Subversion client library for .NET, Windows-native), which runs the
 * svn command-line client instead. Only what the InterLayer calls: revision info of a working copy
 * or a repository URL, status of one path, add and commit.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SharpSvn
{
    public enum SvnDepth
    {
        Unknown,
        Empty,
        Files,
        Children,
        Infinity,
    }

    public enum SvnStatus
    {
        None,
        NotVersioned,
        Normal,
        Added,
        Missing,
        Deleted,
        Replaced,
        Modified,
        Merged,
        Conflicted,
        Ignored,
        Obstructed,
        External,
        Incomplete,
    }

    public class SvnException : Exception
    {
        public SvnException(string message) : base(message) { }
    }

    public class SvnPathTarget
    {
        public string TargetName { get; private set; }

        public SvnPathTarget(string path)
        {
            TargetName = path;
        }
    }

    public class SvnInfoEventArgs : EventArgs
    {
        public string Path { get; internal set; }
        public long Revision { get; internal set; }
        public Uri Uri { get; internal set; }
    }

    public class SvnStatusArgs
    {
        public SvnDepth Depth { get; set; }
    }

    public class SvnStatusEventArgs : EventArgs
    {
        public string Path { get; internal set; }
        public SvnStatus LocalContentStatus { get; internal set; }
    }

    public class SvnCommitArgs
    {
        public string LogMessage { get; set; }
    }

    public class SvnAuthentication
    {
        public ICredentials DefaultCredentials { get; set; }

        public void Clear()
        {
            DefaultCredentials = null;
        }
    }

    public class SvnClient : IDisposable
    {
        public SvnAuthentication Authentication { get; private set; }

        public SvnClient()
        {
            Authentication = new SvnAuthentication();
        }

        public bool Info(SvnPathTarget target, EventHandler<SvnInfoEventArgs> infoHandler)
        {
            return Info(target.TargetName, infoHandler);
        }

        public bool Info(Uri target, EventHandler<SvnInfoEventArgs> infoHandler)
        {
            return Info(target.AbsoluteUri, infoHandler);
        }

        private bool Info(string target, EventHandler<SvnInfoEventArgs> infoHandler)
        {
            var xml = XDocument.Parse(Run("info", "--xml", target));
            foreach (var entry in xml.Descendants("entry"))
            {
                var url = entry.Element("url");
                infoHandler(this, new SvnInfoEventArgs
                {
                    Path = (string)entry.Attribute("path"),
                    Revision = (long)entry.Attribute("revision"),
                    Uri = url == null ? null : new Uri(url.Value),
                });
            }
            return true;
        }

        public bool GetStatus(string path, SvnStatusArgs args, out Collection<SvnStatusEventArgs> statuses)
        {
            // Passes --verbose, so unmodified entries are listed too; SharpSvn's GetStatus lists
            // them only when SvnStatusArgs.RetrieveAllEntries is set.
            var xml = XDocument.Parse(Run("status", "--xml", "--verbose", "--depth", args.Depth.ToString().ToLowerInvariant(), path));
            statuses = new Collection<SvnStatusEventArgs>();
            foreach (var entry in xml.Descendants("entry"))
            {
                var item = (string)entry.Element("wc-status").Attribute("item");
                SvnStatus status;
                if (item == "unversioned")
                    status = SvnStatus.NotVersioned;
                else if (!Enum.TryParse(item, true, out status))
                    status = SvnStatus.None;
                statuses.Add(new SvnStatusEventArgs { Path = (string)entry.Attribute("path"), LocalContentStatus = status });
            }
            return true;
        }

        public bool Add(string path)
        {
            Run("add", path);
            return true;
        }

        public bool Commit(string path, SvnCommitArgs args)
        {
            Run("commit", "-m", args.LogMessage ?? string.Empty, path);
            return true;
        }

        /// <summary>
        /// Runs svn non-interactively with the given arguments and returns its output; a failing run throws SvnException with svn's error text.
        /// </summary>
        private string Run(params string[] args)
        {
            var all = args.ToList();
            all.Add("--non-interactive");
            var credential = Authentication.DefaultCredentials as NetworkCredential;
            if (credential != null && !string.IsNullOrEmpty(credential.UserName))
            {
                all.AddRange(new[] { "--username", credential.UserName, "--password", credential.Password });
            }
            var startInfo = new ProcessStartInfo("svn", string.Join(" ", all.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (var process = Process.Start(startInfo))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new SvnException(error.Result.Trim());
                }
                return output;
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Empty here, since each call starts and ends its own svn process; SharpSvn's client frees
        /// its native client context on Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
