using System;
using System.Reflection;

namespace Lobby.Tools
{
    /// <summary>
    /// The client's name, build configuration and version, read from the attributes of its
    /// assembly (set in Castle.csproj).
    /// </summary>
    public static class AssemblyInfoAccessor
    {
        private static readonly Assembly _assembly = typeof(AssemblyInfoAccessor).Assembly;
        private static readonly Version _version = _assembly.GetName().Version;

        public static string Title
        {
            get { return GetAttribute<AssemblyTitleAttribute>().Title; }
        }

        /// <summary>
        /// The product name, short and without spaces; it starts the log and report file names.
        /// </summary>
        public static string ShortTitle
        {
            get { return GetAttribute<AssemblyProductAttribute>().Product; }
        }

        /// <summary>
        /// "shipping" for release builds; any other value is a developer build.
        /// </summary>
        public static string Configuration
        {
            get { return GetAttribute<AssemblyConfigurationAttribute>().Configuration; }
        }

        public static string Copyright
        {
            get { return GetAttribute<AssemblyCopyrightAttribute>().Copyright; }
        }

        public static int Major
        {
            get { return _version.Major; }
        }

        public static int Minor
        {
            get { return _version.Minor; }
        }

        public static int Build
        {
            get { return _version.Build; }
        }

        public static int Revision
        {
            get { return _version.Revision; }
        }

        /// <summary>
        /// Major.Minor.Build.Revision.
        /// </summary>
        public static string FullVersion
        {
            get { return _version.ToString(); }
        }

        /// <summary>
        /// The version of the static data the build was made with.
        /// </summary>
        public static string DataVersion
        {
            get
            {
                foreach (AssemblyMetadataAttribute attribute in _assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
                {
                    if (attribute.Key == "DataVersion")
                    {
                        return attribute.Value;
                    }
                }
                return string.Empty;
            }
        }

        private static T GetAttribute<T>() where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(_assembly, typeof(T));
        }
    }
}
