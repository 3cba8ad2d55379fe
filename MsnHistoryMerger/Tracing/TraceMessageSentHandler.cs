/*
 * Defines the handler signature the command line mode uses to print each trace message.
 */
namespace Torteria.MsnHistoryMerger.Tracing
{
    public delegate void TraceMessageSentHandler(object sender, TraceMessageEventArgs e);
}
