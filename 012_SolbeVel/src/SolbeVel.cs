/*
 * Handles the program's start, choosing from a single command-line argument between opening a
 * lighting solution, starting the registration web page, or showing the main window. Zero,
 * several, or unrecognised arguments that are not existing files all lead to the main window.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using LightingExplorer;

namespace SolbeVel
{
    class SolbeVel
    {
        
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and
        /// COM-based controls.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any failure ends in a single message box.
            try
            {
                // Only exactly one argument is examined; two arguments go straight to the main
                // window.
                if (args.Length == 1)
                {
                    // Lower-casing makes the switches case-insensitive, so "-OPEN" matches
                    // "-open".
                    switch (args[0].ToLower())
                    {
                        case "-o":
                        case "-open":
                        case "-opendlg":
                            // Open Solution only
                            LightingSolution.OpenSolution(null);
                            return;
                        case "-r":
                        case "-reg":
                        case "-register":
                            // Open Web Site Registration
                            Process.Start("http://www.vendor.example/registration?page=welcome");
                            return;
                        default:
                            // check for file name given
                            if (System.IO.File.Exists(args[0]))
                                {
                                    LightingSolution.OpenSolution(args[0]);
                                    return;
                                }       
                            
                                break;
                    }
                }    

                // Show Main GUI Loader
                ShowMainGUI();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        
        private static void ShowMainGUI()
        {
            try
            {
                // Open the GUI loader
                Application.EnableVisualStyles();
                // This setting must be made before any window exists, so it precedes the splash
                // screen and Application.Run.
                Application.SetCompatibleTextRenderingDefault(false);

                // Load Splash Screen...
                HelpServices.HelpAssistant.ShowSplash();
                

                // Run the Main Form as modal
                Application.Run(new Swf_Loader.MainGUI());

            }
            catch
            {
                // If this happens, launch the loader.
                string sLoader = Path.Combine(new DirectoryInfo(Application.StartupPath).Parent.FullName, "Loader.exe");
                // The loader is looked for one folder above the startup folder, so C:\App\bin
                // gives C:\App\Loader.exe; if starting it fails, Main's message box reports the
                // error.
                Process.Start(sLoader);

            }
        }
    }

}
