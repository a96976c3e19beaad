/*
 * Logger contract: severity methods take a format string plus arguments, and Clone returns another
 * logger built from verbose and to-file flags.
 */
using System;

namespace JaltevanLibrary2.Logging;

public interface IJaltevanLogger
{
    IJaltevanLogger Clone(bool verbose, bool tofile);
    void Exception(Exception e);
    void Verbose(string format, params object[] args);
    void Info(string format, params object[] args);
    void Warning(string format, params object[] args);
    void Error(string format, params object[] args);
    void Fatal(string format, params object[] args);
}
