/*
 * Turns each WriteLine call into one trace message for TraceServer: any text buffered by earlier
 * Write calls plus this value.
 */
namespace VeltaRio.TrayServer
{
    using System.IO;
    using System.Runtime.Remoting;
    using System.Text;

    internal class TraceTextWriter : StringWriter
    {
        #region Fields

        private readonly TraceServer traceServer;

        #endregion

        #region Constructors

        public TraceTextWriter(TraceServer traceServer)
        {
            this.traceServer = traceServer;
        }

        #endregion

        #region Methods

        public override void WriteLine(string value)
        {
            Write(value);
            StringBuilder builder = GetStringBuilder();
            traceServer.TraceMessage(builder.ToString());
            // Emptying the builder stops the next message from repeating this one.
            builder.Length = 0;
        }

        #endregion
    }
}
