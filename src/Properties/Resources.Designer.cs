namespace SP3Gate.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx and its language versions.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SP3Gate.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string strGo
        {
            get { return ResourceManager.GetString("strGo", Culture); }
        }

        internal static string strStop
        {
            get { return ResourceManager.GetString("strStop", Culture); }
        }
    }
}
