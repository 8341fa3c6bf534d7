/*
 * Defines the two merge targets, Word and email, with fixed numeric values.
 */
namespace ActMailmerge.Win.Plugin.Enums
{
    public enum MergeType
    {
        Word = 0,
        Email = 1,
    }
}
