namespace Mirenor.TalnoDex
{
    public static class Const
    {
        /// <summary>
        /// TaskId of the daily sign-in task in the HSSD task table.
        /// </summary>
        public const int SIGN_IN_TASK_ID = 1;
    }
}
