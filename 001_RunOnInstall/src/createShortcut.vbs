' Makes a desktop shortcut to an installed program. RunOnInstall starts this script
' with one argument, "<install folder>"|<program>, and the program starts in that folder.
Dim parts, shell, link
parts = Split(Replace(WScript.Arguments(0), """", ""), "|")
Set shell = WScript.CreateObject("WScript.Shell")
Set link = shell.CreateShortcut(shell.SpecialFolders("Desktop") & "\" & Replace(parts(1), ".exe", "", 1, -1, 1) & ".lnk")
link.TargetPath = parts(0) & "\" & parts(1)
link.WorkingDirectory = parts(0)
link.Save
