/*
 * Supplies shared paths for the plugin: two folders under the user's temp directory, and the
 * workgroup template folder obtained from the Act framework.
 */
using Act.Framework;
using Act.Framework.SupplementalFiles;
using Act.UI;
using System;
using System.IO;

namespace ActMailmerge.Win.Plugin.Classes
{
    static class Helpers
    {
        internal static  string  ConfigFolder  = Path.Combine(Path.GetTempPath(), "ActMailmerge");
        internal static  string  TempFolder = Path.Combine(Path.GetTempPath(),"AMM\\Temp");
        internal static string GetTemplatesFolder()
        {
                string location = ActApplication.Instance.ActFramework.SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Template, true);

                // Appends a backslash only when it is missing, so callers can join file names
                // directly; an empty path would make Substring throw.
                if (!(location.Substring(location.Length - 1, 1).Equals("\\")))
                    location = location + "\\";

                return location;
        }
    }
}
