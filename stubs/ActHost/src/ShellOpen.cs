// Part of the host stand-in: the desktop's "open with" for Process.Start. This machine's Mono finds
// xdg-open for a URL, a mailto: or a document but never runs it, so Process.Start fails there;
// where it fails, this runs xdg-open with the target and succeeds as xdg-open does.
using System;
using System.ComponentModel;
using System.Diagnostics;
using HarmonyLib;

namespace ActHost
{
    public static class ShellOpen
    {
        private static bool _installed;

        public static void Install()
        {
            if (!_installed)
            {
                new Harmony("ActHost.ShellOpen").Patch(AccessTools.Method(typeof(Process), "StartWithShellExecuteEx"), finalizer: new HarmonyMethod(typeof(ShellOpen), nameof(Finalizer)));
                _installed = true;
            }
        }

        private static Exception Finalizer(Exception __exception, ProcessStartInfo startInfo, ref bool __result)
        {
            if (!(__exception is Win32Exception))
            {
                return __exception;
            }
            using (Process open = Process.Start(new ProcessStartInfo("xdg-open", "\"" + startInfo.FileName + "\"") { UseShellExecute = false }))
            {
                open.WaitForExit();
                __result = open.ExitCode == 0;
                return __result ? null : __exception;
            }
        }
    }
}
