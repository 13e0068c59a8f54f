/*
 * Exposes message texts stored under the resource base name gpx2img.Resources, looking each one up
 * by key through one cached resource manager.
 */
namespace gpx2img
{
    /// <summary>
    /// The program's message texts (Resources/Resources.resx).
    /// </summary>
    internal sealed class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and reused afterwards.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("gpx2img.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string check_path
        {
            // Looked up on each read for the current UI culture; a key missing from the resources
            // gives null.
            get { return ResourceManager.GetString("check_path"); }
        }

        internal static string error
        {
            get { return ResourceManager.GetString("error"); }
        }
    }
}
