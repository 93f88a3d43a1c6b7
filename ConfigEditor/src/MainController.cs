namespace ConfigEditor
{
    class MainController
    {
        #region Attributes

        #region Config

        /// <summary>
        /// Loaded once in the constructor and never replaced.
        /// </summary>
        private VeltaRio.Config.Config config;

        #endregion Config

        #endregion Attributes

        #region Constants

        private const int SUCCESS = 0;
        private const int CONFIG_NOT_VALID = 1;

        #endregion Constants

        #region Public functionnalities
        #region Constructor
        public MainController()
        {
            // Récupération de la configuration du serveur
            config = VeltaRio.Config.Config.GetConfig();
        }
        #endregion Constructor

        #region Public properties

        #region ConfigSettings
        // La modification de config ne s’applique pas. Il faut utiliser une méthode Set.
        public VeltaRio.Config.IConfigModifier ConfigSettings
        {
            // Every read hands back the modifier of the config loaded at construction; its setters
            // change that config, and Config.Save() writes it to the registry.
            get { return config.ConfigModifier; }
        }
        #endregion ConfigSettings

        #region ExitCode
        /// <summary>
        /// Computed fresh on each read, so it reflects edits made through ConfigSettings since
        /// construction.
        /// </summary>
        public int ExitCode
        {
            get
            {
                // Assumes valid and only downgrades to CONFIG_NOT_VALID when IsValid() returns
                // false.
                int resultExitCode = SUCCESS;
                // Tester si la configuration n'est pas valide
                if (!config.ConfigModifier.IsValid())
                {
                    resultExitCode = CONFIG_NOT_VALID;
                }

                return resultExitCode;
            }
        }
        #endregion ExitCode
        #endregion Public properties

        #endregion Public functionnalities
    }
}
