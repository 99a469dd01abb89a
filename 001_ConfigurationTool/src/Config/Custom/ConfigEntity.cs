/*
 * Keeps one in-memory T1 whose file holds a T2 produced through a transformator. SetParams builds
 * that serializer, reads an existing file, then always writes Data back, which creates the file
 * from new T1() defaults on a first start.
 */
using ConfigurationTool.Serializer;
using RW_Tool;
using RW_Tool.DataSource;
using RW_Tool.Interface.Custom;
using System.IO;

namespace ConfigurationTool.Config.Custom
{
    class ConfigEntity<T1,T2> : SingletonTool.ISignlethonWithParams<ConfigParams<T1,T2>>
where T1 : class, new() where T2 : class, new()
    {
        public ConfigParams<T1, T2> Params { get; private set; }

        T1 _Data = new T1();
        public T1 Data { get => _Data; set => _Data = value; }

        RW_Tool.Interface.I_RWI<T1, RW_Tool.DataSource.FileOrStream.DS_FileOrStream> Serializer;




        public void SetParams(ConfigParams<T1, T2> param)
        {

            Params = param;

            SerializerFactory factory = new SerializerFactory();
            // The reader and writer work on T2, and param.Transformator stands between them and
            // T1.
            Serializer = factory.GetSerializer_Custom<T1,T2>(
                param.ConfigPath, param.Format, param.Transformator);

            if (File.Exists(Params.ConfigPath))
            {
                Import();
            }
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
