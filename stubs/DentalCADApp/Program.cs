// Stand-in for DentalCAD's DentalCADApp.exe, which ScannerLauncher starts.
// It is not DentalCAD: it only writes the arguments it received, one a line,
// to DentalCADApp.args.txt in its own folder, so a run of the launcher can be checked.
using System;
using System.IO;

namespace DentalCADApp
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string sArgsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DentalCADApp.args.txt");
            File.WriteAllLines(sArgsFile, args);
        }
    }
}
