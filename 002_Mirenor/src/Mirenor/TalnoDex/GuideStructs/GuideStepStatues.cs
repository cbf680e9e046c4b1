/*
 * Guide step states, declared from InActive through to End.
 */
namespace Mirenor.TalnoDex.GuideStructs
{
    public enum GuideStepStatues
    {
        InActive,
        EnterProcessing,
        Processing,
        EndProcessing,
        End,
    }
}
