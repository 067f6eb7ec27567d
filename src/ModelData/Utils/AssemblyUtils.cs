using Lobby.Tools;

namespace ModelData.Utils
{
    /// <summary>
    /// What kind of build the client is.
    /// </summary>
    public static class AssemblyUtils
    {
        /// <summary>
        /// True for a release build, which hides the developers' tools and information.
        /// </summary>
        public static bool IsShippingAssembly
        {
            get { return AssemblyInfoAccessor.Configuration == "shipping"; }
        }
    }
}
