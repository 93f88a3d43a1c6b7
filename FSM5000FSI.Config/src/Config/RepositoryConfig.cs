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
        public string Location
        {
            get { return location; }
            // No validation: null or an empty string is stored as given.
            set { location = value; }
        }

        private string location;
    }
}
