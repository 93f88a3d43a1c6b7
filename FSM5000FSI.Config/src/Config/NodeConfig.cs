namespace FSM5000FSI.Config
{
    /// <summary>
    /// Represents the player's node-related configuration parameters.
    /// </summary>
    public class NodeConfig
    {
        /// <summary>
        /// Initializes a new instance of the NodeConfig class.
        /// </summary>
        public NodeConfig(MPNetConfig mpnetcfg)
        {
            // Only the first NodeConfig constructed becomes the shared instance; later ones keep
            // their own MPNetConfig but never change what the static properties return.
            if (instance == null)
            {
                instance = this;
            }
            mpnetconfig = mpnetcfg;
        }

        /// <summary>
        /// Gets the net group.
        /// </summary>
        /// <value>
        /// The net group of the current player.
        /// </value>
        public static byte NetGroup
        {
            // The static properties throw NullReferenceException until a NodeConfig has been
            // constructed, and also if it was given a null MPNetConfig.
            get { return instance.mpnetconfig.NetGroupNumber; }
        }

        /// <summary>
        /// Gets the net node.
        /// </summary>
        /// <value>
        /// The net node of the current player.
        /// </value>
        public static byte NetNode
        {
            get { return instance.mpnetconfig.NetNodeNumber; }
        }

        /// <summary>
        /// Gets the Player Network Address (PNA).
        /// </summary>
        /// <value>
        /// The Player Network Address of the current player.
        /// </value>
        public static byte PNA
        {
            // Values are read live from the MPNetConfig on each call, so later changes to that
            // object show here.
            get { return instance.mpnetconfig.PNA; }
        }

        private static NodeConfig instance;
        private MPNetConfig mpnetconfig;
    }
}
