using System;
using System.IO;

namespace PELDEBEX.ServerCluster.Server.Config.Common.Xml
{
    public static class FileLocation
    {
        /// <summary>The local settings file, beside the program.</summary>
        public static readonly string XML_FILE_APP_SETTINGS = Path.Combine(AppContext.BaseDirectory, "AppSettings.xml");
    }
}
