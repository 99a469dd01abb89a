/*
 * Gives callers a per-T handle to one shared ConfigEntity kept by SingletonTool. The constructor
 * taking params creates the entity, later instances only reach it, and every member fetches the
 * entity afresh through Config.
 */
using System;
using System.IO;
namespace ConfigurationTool.Config
{
    public sealed  class ConfigurationManager< T> where T :class ,new()
    {

        ConfigEntity<T> Config 
        {
            get
            {
                return SingletonTool.SignlethonWithParams<ConfigEntity<T>, ConfigParams>.Get();
            }
        }
        public T Data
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


        public ConfigurationManager(ConfigParams param)
        {
            // If an entity for T already exists, param is ignored and the existing file and data
            // stay in use.
            if(!SingletonTool.SignlethonWithParams<ConfigEntity<T>, ConfigParams>.ExistInstance)
            SingletonTool.SignlethonWithParams<ConfigEntity<T>,ConfigParams>.Create(param);

         

        }

        public ConfigurationManager()
        {
            if (!SingletonTool.SignlethonWithParams<ConfigEntity<T>, ConfigParams>.ExistInstance)
                throw new Exception("Use ConfigurationManager(ConfigParams param) first");


        }




        public  void Import()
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
        /// Removes only the file; Data keeps its values, and Export writes them again.
        /// </summary>
        public void Delete()
        {
            if (Exist())
                File.Delete(Config.Params.ConfigPath);

        }
    }
}
