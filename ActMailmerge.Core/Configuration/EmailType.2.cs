/*
 * Declares a choice of email service for the configuration namespace.
 */
namespace ActMailmerge.Core.Configuration
{
	/// <summary>
	/// Members take implicit values 0, 1 and 2, so reordering them changes their numbers.
	/// </summary>
	public enum EmailType { SMTP, Google, Microsoft }
}
