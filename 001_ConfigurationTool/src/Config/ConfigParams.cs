/*
 * Names a single configuration file, gives its format, and says whether its path is resolved
 * against the application's startup folder.
 */
using System.IO;
namespace ConfigurationTool.Config
{
    public class ConfigParams
    {
        public string ConfigFile { get; set; }

        /// <summary>
        /// Left unset, it is XML, the enum's first member.
        /// </summary>
        public EnumFormat Format { get; set; }
        public string ConfigPath
        {
            get
            {
                if (!UseApplicationPathPrefix)
                    return ConfigFile;
                return Path.Combine(System.Windows.Forms.Application.StartupPath, ConfigFile);
            }
        }
        public bool UseApplicationPathPrefix { get; set; } = true;



        public ConfigParams(string ConfigFile)
        {
            this.ConfigFile = ConfigFile;
        }
    }
}
