/*
 * The result IMoveHelper.GetPoint returns for each step of a scripted move.
 */
namespace JalveDex
{
    public enum EMoveStatus
    {
        ING = 0,
        FINISH = 1,
    }
}
