using System;
using System.IO;

public partial class CUtils
{
    private static readonly object oLogLock = new object();

    // Appends a line to BrivoLia.log beside the program; debug-level lines only when bDebug is set.
    public void LogMessage(int iChannel, int iLine, int iLevel, string sText, bool bDebug)
    {
        if (iLevel != Module1.LOG_INFORMATION && iLevel != Module1.LOG_ERROR && !bDebug)
            return;
        try
        {
            string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrivoLia.log");
            lock (oLogLock)
                File.AppendAllText(sPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + iChannel + "] " + iLine + " " + iLevel + " " + sText + Environment.NewLine);
        }
        catch (IOException)
        {
        }
    }
}
