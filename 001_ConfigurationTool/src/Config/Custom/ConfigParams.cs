/*
 * Describes one configuration file for the transforming store: its name, its format, the T1–T2
 * transformator, and how its full path is found.
 */
using RW_Tool.Interface.Custom;
using System.IO;

namespace ConfigurationTool.Config.Custom
{
    public class ConfigParams<T1, T2>
    {
        public string ConfigFile { get; set; }
        public EnumFormat Format { get; set; }
        public ITransformator<T1, T2> Transformator { get; set; }
        public string ConfigPath
        {
            get
            {
                // With the prefix off, ConfigFile is used as given, so a relative name resolves
                // against the current directory.
                if (!UseApplicationPathPrefix)
                    return ConfigFile;
                return Path.Combine(System.Windows.Forms.Application.StartupPath, ConfigFile);
            }
        }
        public bool UseApplicationPathPrefix { get; set; } = true;
        public ConfigParams(string ConfigFile,ITransformator<T1,T2> Transformator)
        {
            this.ConfigFile = ConfigFile;
            this.Transformator = Transformator;
        }


    }
}
