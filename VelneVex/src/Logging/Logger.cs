/*
 * Formats timestamped log lines and sends each one to an optional IStringLogger and, when a file
 * path is set, appends it to a text file. Every public logging method takes one static lock shared
 * by all Logger instances and builds a header from the current time and a tag. It joins that
 * header to the caller's format string and passes the result to Out, which feeds both outputs;
 * non-verbose exceptions go only to OutFile. VerboseLog gates trace lines and decides whether
 * exceptions reach the string logger, while the path field alone decides whether anything is
 * written to disk.
 */
#region

using System;
using System.IO;
using System.Reflection;
using JaltevanLibrary2.Logging;

#endregion

namespace VelneVex.Logging
{
    public enum LogType
    {
        Trace,
        Info,
        Warning,
        Error,
        Exception
    }

    public class Logger : IJaltevanLogger
    {
        public bool VerboseLog { get; set; }

        /// <summary>
        /// Null means file output is off; both LogToFile and the constructor's initial file name
        /// write this field.
        /// </summary>
        private string _LogFilePath;
        private const string _LogFolder = "Logs";
        /// <summary>
        /// Setting true builds a new path named from the current time to the second, in a Logs
        /// folder beside the entry assembly, so each enable starts a fresh file; setting false
        /// drops the path.
        /// </summary>
        public bool LogToFile
        {
            get => _LogFilePath != null;
            set
            {
                if (value)
                    _LogFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                        _LogFolder, $"Jaltevan.Logs.{DateTime.Now.ToString("yyyyMMdd.HHmmss")}.txt");
                else _LogFilePath = null;
            }
        }

        public IStringLogger StringLogger { get; set; }

        public Logger(bool verbose, bool logtofile, IStringLogger stringlogger = null, string initialfilename = null)
        {
            VerboseLog = verbose;
            LogToFile = logtofile;
            StringLogger = stringlogger;
            // Runs after LogToFile, so a given file name replaces the timestamped path, and it
            // turns file output on even when logtofile is false.
            if (initialfilename != null)
                _LogFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), _LogFolder,
                    initialfilename);
        }

        /// <summary>
        /// Pads the tag to seven characters, left aligned, so INFO becomes "INFO    "; longer tags
        /// such as the exception ones, which carry their own {0} placeholder, are left as they are.
        /// </summary>
        private string
            Header(string tag) =>
            $"[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}] {tag,-7} : ";
        
        private void OutFile(LogType type, string format, params object[] args)
        {
            if (_LogFilePath != null)
            {
                // If the append fails, the folder is created and the append tried once more; a
                // second failure is swallowed.
                try
                {
                    File.AppendAllText(_LogFilePath, string.Format(format, args) + Environment.NewLine);
                }
                catch
                {
                    try
                    {
                        //Probably the folder doesn't exit
                        Directory.CreateDirectory(Path.GetDirectoryName(_LogFilePath));
                        File.AppendAllText(_LogFilePath, string.Format(format, args) + Environment.NewLine);
                    }
                    catch
                    {
                        //Ignored
                    }
                }
            }
        }

        private void Out(LogType type, string format, params object[] args)
        {
            // The string logger gets the formatted message without a line break; the file gets it
            // with one.
            StringLogger?.Log(string.Format(format, args), type);
            OutFile(type, format, args);
        }

        /// <summary>
        /// The clone shares the string logger but rebuilds its file path from tofile, so a custom
        /// initial file name is not carried over.
        /// </summary>
        public IJaltevanLogger Clone(bool verbose, bool tofile) => new Logger(verbose, tofile, StringLogger);

        /// <summary>
        /// Message and stack trace lines are written under one lock so they stay together; with
        /// VerboseLog they go to both outputs and the console colour turns dark red, without it
        /// only to the file, if one is set.
        /// </summary>
        public void Exception(Exception e)
        {
            if (VerboseLog) lock (_SyncObject)
                {
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Out(LogType.Exception, Header("EXCEPTION   : {0}"), e.Message);
                    Out(LogType.Exception, Header("STACK TRACE : {0}"), e.StackTrace);
                    if (e.InnerException != null)
                    {
                        Out(LogType.Exception, Header("INNER EXCEPTION   : {0}"), e.InnerException.Message);
                        Out(LogType.Exception, Header("INNER STACK TRACE : {0}"), e.InnerException.StackTrace);
                    }
                }
            else lock (_SyncObject)
                {
                    OutFile(LogType.Exception, Header("EXCEPTION   : {0}"), e.Message);
                    OutFile(LogType.Exception, Header("STACK TRACE : {0}"), e.StackTrace);
                    if (e.InnerException != null)
                    {
                        OutFile(LogType.Exception, Header("INNER EXCEPTION   : {0}"), e.InnerException.Message);
                        OutFile(LogType.Exception, Header("INNER STACK TRACE : {0}"), e.InnerException.StackTrace);
                    }
                }
        }

        public void Verbose(string format, params object[] args)
        {
            // Trace lines are dropped entirely unless VerboseLog is set.
            if (VerboseLog) lock (_SyncObject)
                    Out(LogType.Trace, Header("TRACE") + format, args);
        }

        public void Error(string format, params object[] args)
        {
            lock (_SyncObject)
                Out(LogType.Error, Header("ERROR") + format, args);
        }

        /// <summary>
        /// Uses the same ERROR tag and LogType.Error as Error.
        /// </summary>
        public void Fatal(string format, params object[] args)
        {
            lock (_SyncObject)
                Out(LogType.Error, Header("ERROR") + format, args);
        }

        public void Info(string format, params object[] args)
        {
            lock (_SyncObject)
                Out(LogType.Info, Header("INFO") + format, args);
        }

        public void Warning(string format, params object[] args)
        {
            lock (_SyncObject)
                Out(LogType.Warning, Header("WARNING") + format, args);
        }

        /// <summary>
        /// Static, so all Logger instances, clones included, serialise their output through this
        /// one lock.
        /// </summary>
        private static readonly object _SyncObject = new object();
    }

    public interface IStringLogger
    {
        void Log(string message, LogType type);
    }
}
