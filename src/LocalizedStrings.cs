namespace AllaZa
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }

        /// <summary>
        /// One shared instance serves every LocalizedStrings object, so bindings all read the same
        /// resources.
        /// </summary>
        private static AppResources localizedresources = new AppResources();
        public AppResources LocalizedResources { get { return localizedresources; } }
    }
}
