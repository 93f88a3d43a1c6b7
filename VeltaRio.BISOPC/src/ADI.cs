/*
 * Holds three independent flags for report, delete and print as plain get-and-set properties with
 * no checks; a new instance starts with all three false.
 */
namespace VeltaRio.BISOPC
{
    internal class ADI
    {
        private bool reportFlag;

        public bool ReportFlag
        {
            get { return reportFlag; }
            set { reportFlag = value; }
        }
        private bool deleteFlag;

        public bool DeleteFlag
        {
            get { return deleteFlag; }
            set { deleteFlag = value; }
        }
        private bool printFlag;

        public bool PrintFlag
        {
            get { return printFlag; }
            set { printFlag = value; }
        }
    }
}
