/*
 * Names two merge kinds, Word and Email, with fixed values 0 and 1.
 */
namespace ActMailmerge.Win.Plugin.Enums
{
    public enum MergeType
    {
        Word = 0,
        Email = 1
    }
}
