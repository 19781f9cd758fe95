/*
 * Launches a program after an install: with no arguments it shows a message, a first argument
 * starting with "SCUT" runs a shortcut script from the startup folder, and any other first
 * argument is started after a two-second pause.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RunOnInstall
{
    [StandardModule]
    internal sealed class RunOnInstall
    {
        [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void Sleep(int dwMilliseconds);

        [STAThread]
        public static void Main(string[] args)
        {
            // GetUpperBound(0) is -1 for an empty array, so an empty argument list also shows the
            // message.
            if (args == null || args.GetUpperBound(0) < 0)
                Interaction.MsgBox("No Valid Command Line Info Found!!!  Silly Little Program to Launch Executable after Install");
            else if (args[0].IndexOf("SCUT") == 0)
            {
                FileSystem.ChDir(Application.StartupPath);
                // The script gets the quoted startup path and the argument minus its first five
                // characters, joined by "|".
                Process.Start("createShortcut.vbs", "\"" + Application.StartupPath + "\"" +"|" + args[0].Substring(5));
            }
            else
            {
                Sleep(2000);
                // Sets the working directory so that a relative path in args[0] is resolved from
                // the program's folder.
                FileSystem.ChDir(Application.StartupPath);
                Process.Start(args[0]);
            }
        }
    }
}
