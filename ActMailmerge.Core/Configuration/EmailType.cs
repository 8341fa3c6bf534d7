/*
 * Kind of account a ConfigItem uses: SMTP, Google or Microsoft.
 */
namespace ActMailmerge.Core.Configuration
{
    public enum EmailType
    {
        SMTP,
        Google,
        Microsoft
    }
}
