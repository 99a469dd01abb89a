/*
 * Keeps one in-memory T for a configuration file and copies it to or from disk with a serializer
 * chosen by the params' format; SetParams must run before Import or Export, since both use the
 * serializer it builds.
 */
using ConfigurationTool.Serializer;
using ConfigurationTool.Serializer.Bin;
using ConfigurationTool.Serializer.XML;
using RW_Tool;
using RW_Tool.DataSource;
using System.IO;
namespace ConfigurationTool.Config
{
    class ConfigEntity<T> : SingletonTool.ISignlethonWithParams<ConfigParams>
where T : class, new()
    {
        internal ConfigParams Params { get; private set; }

        T _Data = new T();
        public T Data { get => _Data; set => _Data = value; }
        RW_Tool.Interface.I_RWI<T, RW_Tool.DataSource.FileOrStream.DS_FileOrStream> Serializer;




        public void SetParams(ConfigParams param)
        {

            Params = param;
            SerializerFactory factory = new SerializerFactory();
            Serializer = factory.GetSerializer<T>(
                Params.ConfigPath, param.Format);

            if (File.Exists(Params.ConfigPath))
            {
                Import();
            }
            // Runs even when a file was just read, so a first start writes the new T() defaults to
            // disk.
            Export();
        }

        public void Import()
        {
            Data = Serializer.Read();
        }
        public void Export()
        {
            Serializer.Write(Data);
        }



    }
}
