using System;
using System.IO;
using System.Diagnostics;
using Torteria.MsnHistoryMerger.Tracing;
using Torteria.MsnHistoryMerger.HistoryMerging;

namespace Torteria.MsnHistoryMerger.CommandLine
{
    /// <summary>
    /// Main class responsible for running the history merger in command line mode. 
    /// All other project infer on this processing. 
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// Simplifies use of the argument names throughout the code.
        /// </summary>
        public static class KnownArguments
        {
            /// <summary>
            /// Keys are looked up case-sensitively, so these must match the typed key exactly, e.g.
            /// "/histpath1:C:\h".
            /// </summary>
            public static readonly string TracingLevel = "tracinglevel";
            public static readonly string HistoryPath1 = "histpath1";
            public static readonly string HistoryPath2 = "histpath2";
            public static readonly string MergingPath = "mergepath";
            public static readonly string AddSingleFiles = "addsingles";
            public static readonly string PurgeMergingFolder = "purgemerge";
            public static readonly string AddXslFiles = "addxsl";
        }

        /// <summary>
        /// Default tracing level - Info
        /// </summary>
        public static readonly TraceLevel DefaultTracingLevel = TraceLevel.Info;

        /// <summary>
        /// Executes merger procedures based on the provided arguments
        /// </summary>
        /// <param name="args"></param>
        public static void ExecuteFromCommandLine(string[] args)
        {
            Console.WriteLine(Properties.Resources.Cmd_CreditMessage);
            Console.WriteLine();
            Console.WriteLine("Use the argument /? to get help on the command line mode");
            Console.WriteLine();

            try
            {
                // parse the arguments
                ArgumentsParser parsedArgs = new ArgumentsParser(args);

                // check if user requested help
                if (parsedArgs.ContainsKey("?"))
                {
                    ShowCommandLineHelp();
                    return;
                }

                // prepare tracing mechanism
                GlobalTracer.Reset();
                // A missing value reaches Enum.Parse as null and throws. An unknown name, or the
                // wrong case such as "verbose", also throws. Both fall back to Info.
                GlobalTracer.FilterLevel =
                    ParseTraceLevel(parsedArgs[KnownArguments.TracingLevel]);
                GlobalTracer.TraceHandler.MessageSent +=
                    new TraceMessageSentHandler(TraceHandler_MessageSent);

                // retrieve the merging path
                string mergingPath = parsedArgs[KnownArguments.MergingPath];

                // retrieve the history pathes
                string historyPath1 = GetExistingFolder(KnownArguments.HistoryPath1, parsedArgs);
                string historyPath2 = GetExistingFolder(KnownArguments.HistoryPath2, parsedArgs);

                // GetExistingFolder has already traced any bad history folder. A missing mergepath
                // ends the run with no message.
                if (historyPath1 == null || historyPath2 == null || mergingPath == null)
                {
                    return;
                }

                // get additional flags (true by default)
                bool mergeSingles = GetFlagValue(KnownArguments.AddSingleFiles, parsedArgs, true);
                bool purgeMerging = GetFlagValue(KnownArguments.PurgeMergingFolder, parsedArgs, true);
                bool addXslFiles = GetFlagValue(KnownArguments.AddXslFiles, parsedArgs, true); 

                // run merging method
                MergerEngine.MergeHistoryFiles(
                    historyPath1,
                    historyPath2,
                    mergingPath,
                    mergeSingles,
                    purgeMerging,
                    addXslFiles);
            }
            catch (Exception exc)
            {
                // Only the exception message is shown. Nothing is rethrown and the method just
                // returns.
                Console.WriteLine("Synchronisation failed due to error: {0}", exc.Message);
            }
        }

        private static void ShowCommandLineHelp()
        {
            Console.WriteLine(Properties.Resources.Cmd_HelpMessage);
        }

        private static void TraceHandler_MessageSent(object sender, TraceMessageEventArgs e)
        {
            Console.WriteLine(e.Message);
        }

        private static TraceLevel ParseTraceLevel(string traceLevel)
        {
            try
            {
                return (TraceLevel)Enum.Parse(typeof(TraceLevel), traceLevel);
            }
            catch
            {
                return DefaultTracingLevel;
            }
        }

        /// <summary>
        /// Retrieves string representing existing folder from the argument using provided parser.
        /// If folder does not exist or if the argument is not provided (or if parsing fails) returns null.
        /// </summary>
        /// <param name="pathArg"></param>
        /// <param name="parser"></param>
        /// <returns></returns>
        private static string GetExistingFolder(string pathArg, ArgumentsParser parser)
        {
            string retVal = parser[pathArg];
            // Directory.Exists returns false for null, so an absent argument is reported here too,
            // with an empty folder name.
            if (!Directory.Exists(retVal))
            {
                GlobalTracer.WriteLine(TraceLevel.Error, "Invalid folder \"{0}\" provided in the argument {1}",
                    retVal, pathArg);
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// Tries to retrieve flag using the provided argument and parser. If fails, returns the default value.
        /// </summary>
        /// <param name="flagArg"></param>
        /// <param name="parser"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private static bool GetFlagValue(string flagArg, ArgumentsParser parser, bool defaultValue)
        {
            bool retVal;
            string strVal = parser[flagArg];
            if (!bool.TryParse(strVal, out retVal))
            {
                GlobalTracer.WriteLine(TraceLevel.Info, "Failed to parse argument {0} using the value \"{1}\" - using default value {2}",
                    flagArg, strVal, defaultValue);
                retVal = defaultValue;
            }

            return retVal;
        }
    }
}
