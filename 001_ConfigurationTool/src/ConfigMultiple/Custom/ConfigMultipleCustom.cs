/*
 * Stores a dictionary of T1 values, one file per key in one directory, with each value written as
 * a T2 through the params' transformator. MConfigParams<T1,T2> gives the directory and file paths,
 * MConfigEntity<T1,T2> holds the dictionary and reads or writes the files, and
 * MConfigurationManager<T1,T2> reaches one shared entity per type pair. SetParams has to come
 * first because it builds the serializer; it then loads the directory and rewrites it from Data.
 */
using ConfigurationTool.Serializer;
using RW_Tool.Interface;
using RW_Tool.Interface.Custom;
using System;
using System.Collections.Generic;
using System.IO;

namespace ConfigurationTool.ConfigMultiple.Custom
{
    public class MConfigParams<T1,T2>
    {
        public string ConfigDirectory { get;  set; }
        public EnumFormat Format { get; set; }
        public ITransformator<T1, T2> Transformator { get; set; }
        public string ConfigDirectoryPath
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
        /// For example, key "main" with XML gives &lt;dir&gt;/main.xml; any other format gives
        /// .bin.
        /// </summary>
        public string GetPathForFile(string key)
        {
            return Path.Combine(ConfigDirectoryPath,
                key + (Format == EnumFormat.XML ? ".xml" : ".bin"));
        }
        public bool UseApplicationPathPrefix { get; set; } = true;
        /// <summary>
        /// On by default, which makes every ExportAll delete the directory and so drop files whose
        /// keys have left Data.
        /// </summary>
        public bool RecreateDirectory { get; set; } = true;
        public MConfigParams(string ConfigDirectory, ITransformator<T1, T2> Transformator)
        {
            this.ConfigDirectory = ConfigDirectory;
            this.Transformator = Transformator;
        }


    }


    public class MConfigEntity<T1,T2> : SingletonTool.ISignlethonWithParams<MConfigParams<T1,T2>>
where T1 : class, new() where T2 : class, new()
    {
        public MConfigParams<T1, T2> Params { get; private set; }
        public Dictionary<string, T1> Data { get; set; } = new Dictionary<string, T1>();
        RW_Tool.Interface.I_RWI<T1, RW_Tool.DataSource.FileOrStream.DS_FileOrStream> Serializer;

        public void SetParams(MConfigParams<T1,T2> param)
        {

            Params = param;
            SerializerFactory factory = new SerializerFactory();
            // The directory path is only a default target; every Read and Write below passes its
            // own per-key file.
            Serializer = factory.GetSerializer_Custom<T1,T2>(
              Params.ConfigDirectoryPath, param.Format, param.Transformator);

            if (Directory.Exists(Params.ConfigDirectoryPath))
            {
                ImportAll();
            }
            ExportAll();

        }

        public void Export(string key)
        {

            // Throws if key is missing from Data.
            Serializer.Write(Data[key],
                     new RW_Tool.DataSource.FileOrStream.DS_File(Params.GetPathForFile(key)));
        }
        public void ExportAll()
        {
            var info = Params.ConfigDirectoryInfo;

            if (Params.RecreateDirectory)
            {
                if (info.Exists)
                {
                    info.Delete(true);
                }

            }
            // Without Refresh, the cached Exists flag could still report the just-deleted folder,
            // and Create would be skipped.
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
            // The key is the file name minus its extension; two files differing only in extension
            // map to one key and the later read wins, and keys absent from disk remain in Data.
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
            // Only top-level files are read, each whatever its extension.
            foreach (var item in info.GetFiles())
            {
                Import(item.FullName);

            }

        }

    }


    public sealed class MConfigurationManager<T1,T2> where T1 : class, new() where T2:class ,new()
    {

        MConfigEntity<T1, T2> Config
        {
            get
            {
                return SingletonTool.SignlethonWithParams<MConfigEntity<T1, T2>, MConfigParams<T1,T2>>.Get();
            }
        }
        public Dictionary<string, T1> Data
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


        public MConfigurationManager(MConfigParams<T1, T2> param)
        {
            if (!SingletonTool.SignlethonWithParams<MConfigEntity<T1, T2>, MConfigParams<T1, T2>>.ExistInstance)
                SingletonTool.SignlethonWithParams<MConfigEntity<T1, T2>, MConfigParams<T1, T2>>.Create(param);



        }

        public MConfigurationManager()
        {
            // Throws unless a constructor with params has already created the entity for this type
            // pair.
            if (!SingletonTool.SignlethonWithParams<MConfigEntity<T1, T2>, MConfigParams<T1, T2>>.ExistInstance)
                throw new Exception("Use ConfigurationManager(ConfigParams param) first");



        }

        public void Add(string key, T1 value)
        {
            // A duplicate key makes Add throw before Export runs, so no file changes.
            Data.Add(key, value);
            Config.Export(key);
        }
        public void Remove(string key)
        {
            // A missing key leaves Data unchanged, and no file is deleted.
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
            // Removes the directory and everything in it; Data still holds its values for a later
            // Export.
            var directory = Config.Params.ConfigDirectoryInfo;
            if (directory.Exists)
                directory.Delete(true);

        }
    }
}
