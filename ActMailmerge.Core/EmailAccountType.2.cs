/*
 * Declares a choice of email account kind for the core namespace.
 */
using ActMailmerge.Core.Configuration;

namespace ActMailmerge.Core
{
	/// <summary>
	/// Members match EmailType in order and implicit values 0 to 2, differing only in the casing of
	/// Smtp.
	/// </summary>
	public enum EmailAccountType { Smtp, Google, Microsoft }
}
