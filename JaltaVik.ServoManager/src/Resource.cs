namespace JaltaVik.ServoManager {
    /// <summary>
    ///   A strongly-typed resource class for Resource.resx: the default layout file
    ///   layout0.pjlyot, written to the data folder when they are missing.
    /// </summary>
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("JaltaVik.ServoManager.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
