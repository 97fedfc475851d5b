namespace JaltaVik.ServoManager {
    /// <summary>
    ///   A strongly-typed resource class for Resource.resx: the default layout files
    ///   layout0..10.pjlyot, written to the data folder when they are missing.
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
        
        internal static string LayoutFile0 { get { return ResourceManager.GetString("LayoutFile0"); } }
        internal static string LayoutFile1 { get { return ResourceManager.GetString("LayoutFile1"); } }
        internal static string LayoutFile2 { get { return ResourceManager.GetString("LayoutFile2"); } }
        internal static string LayoutFile3 { get { return ResourceManager.GetString("LayoutFile3"); } }
        internal static string LayoutFile4 { get { return ResourceManager.GetString("LayoutFile4"); } }
        internal static string LayoutFile5 { get { return ResourceManager.GetString("LayoutFile5"); } }
        internal static string LayoutFile6 { get { return ResourceManager.GetString("LayoutFile6"); } }
        internal static string LayoutFile7 { get { return ResourceManager.GetString("LayoutFile7"); } }
        internal static string LayoutFile8 { get { return ResourceManager.GetString("LayoutFile8"); } }
        internal static string LayoutFile9 { get { return ResourceManager.GetString("LayoutFile9"); } }
        internal static string LayoutFile10 { get { return ResourceManager.GetString("LayoutFile10"); } }
    }
}
