/*
 * On startup, looks for DentalCADApp.exe in the launcher's own folder and shows an error if it is
 * missing; otherwise it starts that program with "/ScanManager" followed by this launcher's own
 * arguments. The launcher then shuts down in every case. GetScannerCommandLine gets those
 * arguments from GetCommandLineWithoutCurrentExecutable, which cuts the executable name off the
 * raw command line so the remaining text and its quoting pass through unchanged.
 */
using System;
using System.Windows;

using System.IO;
using System.Diagnostics;

namespace ScannerLauncher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string sStartupPath = System.Windows.Forms.Application.StartupPath;
            string sDentalCADApp = sStartupPath + @"\DentalCADApp.exe";

            if (File.Exists(sDentalCADApp) == false)
            {
                System.Windows.MessageBox.Show("DentalCADApp.exe is missing", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                Process process = new Process();
                process.StartInfo.FileName = sDentalCADApp;

                try
                {
                    // Building the arguments can throw, so it sits in the outer try; that error is
                    // shown by the outer catch, while launch failures get the inner, more specific
                    // message.
                    process.StartInfo.Arguments = GetScannerCommandLine();
                    try
                    {
                        process.Start();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(@"DentalCADApp.exe could not be launched:" + System.Environment.NewLine + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }

            // Reached on every path, including missing file and failed launch, so the launcher
            // never stays open.
            System.Windows.Application.Current.Shutdown();
            
        }

        private string GetScannerCommandLine()
        {
            string sCmdLine = "/ScanManager";

            string sCommandLineWithoutExecutable = "";
            try
            {
                sCommandLineWithoutExecutable = GetCommandLineWithoutCurrentExecutable();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            if (sCommandLineWithoutExecutable.Length > 0)
            {
                // Appended with no separator; the remainder normally keeps its own leading space,
                // so "/ScanManager" plus " -x" gives "/ScanManager -x".
                sCmdLine += sCommandLineWithoutExecutable;
            }

            return sCmdLine;
        }

        private string GetCommandLineWithoutCurrentExecutable()
        {
            string sFullCmdLine = Environment.CommandLine;

            //get this exe name and the executable with quotes
            string sCurrentExe = "";
            try
            {
                sCurrentExe = Environment.GetCommandLineArgs()[0];
            }
            catch (Exception ex)
            {
                throw new System.Exception(@"Could not get command line:" + System.Environment.NewLine + ex.Message);
            }
            
            if (sCurrentExe == "")
                return sFullCmdLine;
            string sQuotedCurrentExe = "\"" + sCurrentExe + "\"";

            // Example: command line "\"C:\L\Launcher.exe\" -x" with args[0] C:\L\Launcher.exe (17
            // chars) starts with the quoted form, so the index becomes 19 and " -x" remains.
            int nIndex = sCurrentExe.Length;
            if (sFullCmdLine.StartsWith(sQuotedCurrentExe))
                nIndex += 2;

            if (sFullCmdLine.Length > nIndex)
                return sFullCmdLine.Substring(nIndex);

            return "";
        }
    }
}
