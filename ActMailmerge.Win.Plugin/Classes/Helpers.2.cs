/*
 * Supplies folder paths: the workgroup's Word template folder, ending in a backslash, and two
 * paths under the system temp directory named by localized resource strings, computed once in the
 * static constructor.
 */
using Act.Framework;
using System.IO;
using ActMailmerge.Core.DataSources;
using Act.UI;
using static ActMailmerge.Core.Enumerators;

namespace ActMailmerge.Win.Plugin.Classes
{
	internal static class Helpers
    {
		internal static string GetTemplatesFolder()
		{
			var sPath = "";

			sPath = (string)ActApplication.Instance.ActFramework.SupplementalFileManager.Workgroup.GetTypePath(Act.Framework.SupplementalFiles.SupplementalType.MSWord, true);

			// Adds the backslash only when it is absent, so callers can append a file name
			// directly.
			if (!sPath.Substring(sPath.Length-1, 1).Equals(@"\"))
			{
				sPath += @"\";
			}

			return sPath;
		}

        internal static object SecondaryTempPath;
        internal static object PrimaryTempPath;
        static Helpers ()
        {
            SecondaryTempPath = Path.Combine(Path.GetTempPath(), (string)GetResourceString(32280));
            PrimaryTempPath = Path.Combine(Path.GetTempPath(), (string)GetResourceString(3526));
        }

        internal static object GetResourceString(int id)
        {
            return Localization2.StringResources.GetString(id);
        }
    }
}
