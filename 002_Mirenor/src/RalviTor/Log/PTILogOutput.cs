/*
 * Log sink contract: receives PTLog.LogData entries, and Close ends output.
 */
namespace RalviTor.Log
{
    public interface PTILogOutput
    {
        void Log(PTLog.LogData logData);
        void Close();
    }
}
