/*
 * Stores a dictionary of T values, one file per key in a single directory. MConfigParams resolves
 * the directory and file paths, MConfigEntity holds the dictionary and moves it to and from disk,
 * and MConfigurationManager lets callers reach one shared entity per T through SingletonTool.
 * SetParams must run first, since it builds the serializer; it then loads the directory and
 * rewrites it from Data.
 */
using ConfigurationTool.Serializer;
using System;
using System.Collections.Generic;
using System.IO;
namespace ConfigurationTool.ConfigMultiple
{
    public class MConfigParams
    {
        public string ConfigDirectory { get; set; }
        public EnumFormat Format { get; set; }
        public bool UseApplicationPathPrefix { get; set; } = true;
        public bool RecreateDirectory { get; set; } = true;
       public  string ConfigDirectoryPath
        {
            get
            {
                if (!UseApplicationPathPrefix)
                    return ConfigDirectory;
                return Path.Combine(System.Windows.Forms.Application.StartupPath, ConfigDirectory);
            }
        }

        public DirectoryInfo ConfigDirectoryInfo
        {
            get
            {
                return new DirectoryInfo(ConfigDirectoryPath);
            }

        }
        /// <summary>
        /// Any format other than XML gets .bin; for example, key "user" with Binary gives
        /// &lt;dir&gt;/user.bin.
        /// </summary>
        public string GetPathForFile(string key)
        {
            return Path.Combine(ConfigDirectoryPath,
                key + (Format == EnumFormat.XML ? ".xml" : ".bin"));
        }

        public MConfigParams(string ConfigDirectory)
        {
            this.ConfigDirectory = ConfigDirectory;
        }
    }


    public class MConfigEntity<T> : SingletonTool.ISignlethonWithParams<MConfigParams>
where T : class, new()
    {
        public MConfigParams Params { get; private set; }
        public Dictionary<string, T> Data { get; set; } = new Dictionary<string, T>();
        /// <summary>
        /// It is built with the directory path as its default target, but Export and Import always
        /// pass a per-key DS_File instead.
        /// </summary>
        RW_Tool.Interface.I_RWI<T, RW_Tool.DataSource.FileOrStream.DS_FileOrStream> Serializer;

        public void SetParams(MConfigParams param)
        {

            Params = param;
            SerializerFactory factory = new SerializerFactory();
            Serializer = factory.GetSerializer<T>(
               param.ConfigDirectoryPath, param.Format);

            if (Directory.Exists(Params.ConfigDirectoryPath))
            {
                ImportAll();
            }
            // With RecreateDirectory on, this deletes the directory and writes back only the keys
            // now in Data.
            ExportAll();

        }

        public void Export(string key)
        {

            Serializer.Write(Data[key],
                     new RW_Tool.DataSource.FileOrStream.DS_File(Params.GetPathForFile(key)));
        }
        public void ExportAll()
        {
            var info = Params.ConfigDirectoryInfo;

            if(Params.RecreateDirectory)
            {
                if (info.Exists)
                {
                    info.Delete(true);
                }
              
            }
            // DirectoryInfo caches whether the directory exists, so without Refresh the check
            // below could still see the folder just deleted and skip Create.
            info.Refresh();
            if (!info.Exists)
                info.Create();


  

            foreach (var kvp in Data)
            {
                Export(kvp.Key);
            }
        }

        public void Import(string path)
        {
            // The key is the file name without extension, so a.xml and a.bin both load into "a"
            // and whichever is read last wins; keys not found on disk stay in Data.
            Data[Path.GetFileNameWithoutExtension(path)] = Serializer.Read(
                new RW_Tool.DataSource.FileOrStream.DS_File(path));
        }
        public void ImportAll()
        {
            var info = Params.ConfigDirectoryInfo;
            if (!info.Exists)
            {
                info.Create();
                return;
            }
            // Reads every top-level file in the directory, whatever its extension.
            foreach (var item in info.GetFiles())
            {
                Import(item.FullName);

            }

        }

    }


    public sealed class MConfigurationManager<T> where T : class, new()
    {

        MConfigEntity<T> Config
        {
            get
            {
                return SingletonTool.SignlethonWithParams<MConfigEntity<T>, MConfigParams>.Get();
            }
        }
        public Dictionary<string, T> Data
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


        public MConfigurationManager(MConfigParams param)
        {
            if (!SingletonTool.SignlethonWithParams<MConfigEntity<T>, MConfigParams>.ExistInstance)
                SingletonTool.SignlethonWithParams<MConfigEntity<T>, MConfigParams>.Create(param);



        }

        public MConfigurationManager()
        {
            if (!SingletonTool.SignlethonWithParams<MConfigEntity<T>, MConfigParams>.ExistInstance)
                throw new Exception("Use ConfigurationManager(ConfigParams param) first");



        }

        public void Add(string key, T value)
        {
            // Dictionary.Add throws on a duplicate key before anything is written, so an existing
            // file is never overwritten here.
            Data.Add(key, value);
            Config.Export(key);
        }
        public void Remove(string key)
        {
            // Removing a missing key changes nothing in Data and deletes no file.
            Data.Remove(key);
            var path = Config.Params.GetPathForFile(key);

            if (File.Exists(path))
                File.Delete(path);

        }
        public void Import()
        {
            Config.ImportAll();
        }
        public void Export()
        {
            Config.ExportAll();
        }

        public void Delete()
        {
           // Deletes the directory with all its files but leaves Data in memory; a later Export
           // recreates it.
           var directory=Config.Params.ConfigDirectoryInfo;
            if (directory.Exists)
                directory.Delete(true);

        }
    }
}
