using System;
using System.IO;

namespace PE.Tests
{
    // Where the program's files are (the test output folder, with System/ beside PE.dll) and a fresh scratch folder.
    public static class TestDirs
    {
        public static string AppDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/"; }
        }

        public static string NewTemp()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pe_test_" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
