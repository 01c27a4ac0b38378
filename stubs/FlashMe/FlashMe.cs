// A stand-in for FlashMe.exe, the instrument's firmware flasher that a firmware package carries in
// data/automatic: it lists the firmware files found beside it and reports them as flashed.
using System;
using System.IO;
using System.Linq;

namespace FlashMe
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var directory = AppDomain.CurrentDomain.BaseDirectory;
            var files = Directory.GetFiles(directory).Where(x => !Path.GetFileName(x).StartsWith("FlashMe", StringComparison.OrdinalIgnoreCase)).ToList();
            var log = Path.Combine(directory, "FlashMe.log");
            using (var writer = new StreamWriter(log, true))
            {
                writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss} flashing {1} file(s): {2}", DateTime.Now, files.Count, string.Join(", ", files.Select(Path.GetFileName)));
            }

            Console.WriteLine("FlashMe: {0} firmware file(s) flashed, see {1}", files.Count, log);
            return files.Count > 0 ? 0 : 1;
        }
    }
}
