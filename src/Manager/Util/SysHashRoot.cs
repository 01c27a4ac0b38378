/*
 * Checks a software unlocking key for a device serial by calling a native library that sits in an
 * X64 or X86 subfolder, chosen by process bitness. Before any native call, AliJeKljucPravilen
 * confirms that the library file's MD5 and SHA-1 digests match the expected strings for that
 * bitness. It then adds the folder to the DLL search path, so the DllImport entries resolve to
 * that file. Only after both checks pass is the key stripped of dashes, validated, and checked
 * against the serial. ComputeHashToString makes the same library check before it hashes a serial
 * with a licence profile code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace Manager.Util
{
    public class SysHashRoot: IDisposable
    {
        /// <summary>
        /// Expected hex digests of the 64-bit and 32-bit library builds, compared without regard to
        /// case.
        /// </summary>
        private const string _md5String_64 = "d0467012ec34b54d9fac1978a5928a75";
        private const string _sha1String_64 = "bccaefbd004e15ca9ff28238d8346ab73f947db4";

        private const string _md5String_86 = "da1b31d187d1280c1567f008299291a7";
        private const string _sha1String_86 = "1c6a6fe0d374b6848547a3ad8457f53eda184cb0";

        private bool disposed = false;

        /// <summary>
        /// Adds a directory to the process DLL search path, so the imports below, which give no
        /// path, find the library there.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string path);

        [DllImport("SysComRoot.dll", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi, EntryPoint = "WinApiGetCompiledInfo")]
        public static extern void GetCompiledInfo(StringBuilder info);

        [DllImport("SysComRoot.dll", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi, EntryPoint = "WinApiIsUnlockingKeyValid")]
        public static extern int IsUnlockingKeyValid([MarshalAs(UnmanagedType.LPStr)] string dataIn);

        [DllImport("SysComRoot.dll", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi, EntryPoint = "WinApiIsUnlockingSwKeyCorrect")]
        public static extern int IsUnlockingSwKeyCorrect(UInt64 serial, [MarshalAs(UnmanagedType.LPStr)] string dataIn);

        /// <summary>
        /// Builds the folder from the entry assembly's own directory, not the current directory. A
        /// false return becomes a Win32Exception, which picks up the last Win32 error because
        /// SetLastError is set.
        /// </summary>
        public static void AddInterfaceDllPath()
        {
            if (!SetDllDirectory(Path.Combine(
                Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                IntPtr.Size == 8 ? ".\\X64" : ".\\X86")))
            {
                throw new Win32Exception();
            }
        }

        /// <summary>
        /// Returns a path relative to the current working directory, and FileInfo resolves it
        /// against that directory, so the hash check reads the file found there.
        /// </summary>
        public static string GetInterfacePath()
        {
            return IntPtr.Size == 8 ? @".\X64\SysComRoot.dll" : @".\X86\SysComRoot.dll";
        }

        /// <summary>
        /// provera da li je aplikacija 32-bit ili 64-bit
        /// </summary>
        /// <returns></returns>
        public static bool IsX64()
        {
            return IntPtr.Size == 8;
        }

        /// <summary>
        /// Hashes the whole file stream. The text comes out lower-case from ByteArrayToString and
        /// is upper-cased by default, which makes no difference to the case-insensitive comparison
        /// in AliJeKljucPravilen.
        /// </summary>
        private string Md5HashCalculator(FileInfo fileInfo, bool toUpper = true)
        {
            using (MD5 md5 = MD5.Create())
            {
                using (FileStream fileStream = File.OpenRead(fileInfo.FullName))
                {
                    if (toUpper)
                        return ByteArrayToString(md5.ComputeHash(fileStream)).ToUpper();
                    else
                        return ByteArrayToString(md5.ComputeHash(fileStream));
                }
            }
        }

        private string Sha1HashCalculator(FileInfo fileInfo, bool toUpper = true)
        {
            using (SHA1Managed sha1 = new SHA1Managed())
            {
                using (FileStream fileStream = File.OpenRead(fileInfo.FullName))
                {
                    if (toUpper)
                        return ByteArrayToString(sha1.ComputeHash(fileStream)).ToUpper();
                    else
                        return ByteArrayToString(sha1.ComputeHash(fileStream));
                }
            }
        }

        /// <summary>
        /// Writes two lower-case hex digits per byte, e.g. bytes 0x0A and 0xFF give 0aff.
        /// </summary>
        private string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Finds the library for this bitness, registers its folder and compares its MD5 and SHA-1
        /// digests with the expected ones. Any failure, including a digest mismatch, is logged and
        /// thrown as a plain IOException, so no call reaches a library that is missing or altered.
        /// </summary>
        private void CheckInterface()
        {
            FileInfo dllFileInfo = null;
            try
            {
                dllFileInfo = new FileInfo(GetInterfacePath());
                if (!dllFileInfo.Exists)
                    dllFileInfo = new FileInfo(GetInterfacePath());
                if (!dllFileInfo.Exists)
                {
                    throw new FileNotFoundException();
                }

                // dllimport directory - activate try catch
                AddInterfaceDllPath();

                // check hash
                string md5String = _md5String_86;
                string sha1String = _sha1String_86;
                if (IsX64())
                {
                    md5String = _md5String_64;
                    sha1String = _sha1String_64;
                }

                string appMd5 = Md5HashCalculator(dllFileInfo);
                string appSah1 = Sha1HashCalculator(dllFileInfo);

                // A mismatch in either digest stops the call before any function is loaded from
                // the library.
                if (string.Compare(md5String, appMd5, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    MLogger.WriteError("error 505555");
                    throw new IOException();
                }

                if (string.Compare(sha1String, appSah1, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    MLogger.WriteError("error 505556");
                    throw new IOException();
                }
            }
            catch
            {
                MLogger.WriteError("Can not store license");
                throw new IOException();
            }
        }

        /// <summary>
        /// Returns the native result of the serial-and-key check, or 0 when the key itself fails
        /// IsUnlockingKeyValid. Any failure while locating, hashing or registering the library,
        /// including a digest mismatch, is logged and rethrown as a plain IOException.
        /// </summary>
        public int AliJeKljucPravilen(string serial, string kljuc)
        {
            CheckInterface();

            StringBuilder info = new StringBuilder(128);
            // A failure while reading the compiled info is swallowed, so the key check still runs.
            try
            {
                GetCompiledInfo(info);
            }
            catch
            {
                // z dll-a se ne moze citati informacija o kompajliranom fajlu kada se pokrenc pro appl (PATlink)
                // at the momement -> will not handl this
            }

            // Removes every dash, e.g. AB12-CD34 becomes AB12CD34. The serial must be a decimal
            // number that fits in UInt64; otherwise Convert throws, and that exception is not
            // caught here.
            string kljuc1 = Regex.Replace(kljuc, "-", string.Empty);
            if (IsUnlockingKeyValid(kljuc1.Trim()) == 1)
            {
                return IsUnlockingSwKeyCorrect(Convert.ToUInt64(serial), kljuc1);
            }
            return 0;
        }

        public static SysHashRoot Create()
        {
            return new SysHashRoot();
        }

        /// <summary>
        /// SHA-256 of the serial followed by the licence profile code, as upper-case hex. The
        /// library is checked first as in AliJeKljucPravilen: without the genuine library this
        /// throws an IOException and no licence is granted.
        /// </summary>
        public string ComputeHashToString(string serial, string profilCode)
        {
            CheckInterface();

            using (SHA256 sha256 = SHA256.Create())
            {
                return ByteArrayToString(sha256.ComputeHash(Encoding.UTF8.GetBytes(serial + profilCode))).ToUpper();
            }
        }



        /// <summary>
        /// Only sets the disposed flag; the class holds no handles of its own.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }
    }
}
