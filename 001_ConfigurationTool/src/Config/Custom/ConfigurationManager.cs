/*
 * Offers a handle to the single ConfigEntity<T1,T2> shared per type pair. The constructor taking
 * params creates it once, the parameterless one requires that it already exists, and all other
 * members go through it.
 */
using System;
using System.IO;

namespace ConfigurationTool.Config.Custom
{
    public sealed class ConfigurationManager<T1,T2> where T1 :class ,new() where T2:class ,new()
    {
        ConfigEntity<T1, T2> Config
        {
            get
            {
                return SingletonTool.SignlethonWithParams<ConfigEntity<T1,T2>, ConfigParams<T1, T2>>.Get();
            }
        }
        public T1 Data
        {
            get
            {
                return Config.Data;
            }
            set
            {
                Config.Data = value;
            }
        }


        public ConfigurationManager(ConfigParams<T1, T2> param)
        {
            // A second call with different params changes nothing; the first params stay in force.
            if (!SingletonTool.SignlethonWithParams<ConfigEntity<T1, T2>, ConfigParams<T1, T2>>.ExistInstance)
                SingletonTool.SignlethonWithParams<ConfigEntity<T1, T2>, ConfigParams<T1, T2>>.Create(param);

        }
        public ConfigurationManager()
        {
            // Throws a plain Exception when no entity has been created for this T1, T2 pair.
            if (!SingletonTool.SignlethonWithParams<ConfigEntity<T1, T2>, 
            ConfigParams<T1, T2>>.ExistInstance)
                throw new Exception("Use ConfigurationManager(ConfigParams param) first");


        }


        public void Import()
        {
            Config.Import();
        }
        public void Export()
        {
            Config.Export();
        }

        public bool Exist()
        {
            return File.Exists(Config.Params.ConfigPath);
        }
        /// <summary>
        /// Only the file goes; Data is untouched in memory.
        /// </summary>
        public void Delete()
        {
            if (Exist())
                File.Delete(Config.Params.ConfigPath);

        }
    }
}
