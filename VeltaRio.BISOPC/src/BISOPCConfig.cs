/*
 * Carries the two switches BISOPC reads; a default-constructed config has BIS600 state conversion
 * off and language-independent commands on, and neither can change after construction.
 */
namespace VeltaRio.BISOPC
{
    public class BISOPCConfig
    {
        private bool bis600StateConversion;
        internal bool BIS600StateConversion
        {
            get { return bis600StateConversion; }
        }
        internal bool LanguageIndependentCommand
        {
            get { return languageIndependentCommand; }
        }

        private bool languageIndependentCommand = true;

        public BISOPCConfig()
        {
        }

        public BISOPCConfig(bool bis600StateConversion, bool languageIndependentCommand)
        {
            this.bis600StateConversion = bis600StateConversion;
            this.languageIndependentCommand = languageIndependentCommand;
        }
    }
}
