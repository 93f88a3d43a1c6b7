namespace FSM5000FSI.Config
{
    /// <summary>
    /// Represents the data repository configuration.
    /// </summary>
    public class RepositoryConfig
    {
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location of the data repository.
        /// </value>
        string Location
        {
            get { return location; }
            // No validation: null or an empty string is stored as given.
            set { location = value; }
        }

        /// <summary>
        /// The property is private by default, so this value is reachable only from inside the
        /// class.
        /// </summary>
        private string location;
    }
}
