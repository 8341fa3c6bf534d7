/*
 * Account kinds numbered 0 to 2, in EmailType's order.
 */
namespace ActMailmerge.Core
{
    public enum EmailAccountType
    {
        Smtp = 0,
        Google = 1,
        Microsoft = 2
    }
}
