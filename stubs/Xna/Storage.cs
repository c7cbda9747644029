// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Storage): the title's folder is
// the folder of the running program's entry assembly.
using System.IO;
using System.Reflection;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageContainer
    {
        /// <summary>
        /// Without a trailing separator.
        /// </summary>
        public static string TitleLocation
        {
            get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
        }
    }
}
