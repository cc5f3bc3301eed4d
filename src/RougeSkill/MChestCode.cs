/*
 * Result codes; Success is 0, so default(MChestCode) reads as Success.
 */
namespace RougeSkill
{
    public enum MChestCode
    {
        Success = 0,
        Failure = 1,
        WordFailure = 2,
    }
}
