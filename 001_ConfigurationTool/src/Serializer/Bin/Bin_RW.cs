using RW_Tool.DataSource;
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.Interface;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigurationTool.Serializer.Bin
{
    public class Bin_Reader<T> : IReader<T, DS_FileOrStream> where T : class, new()
    {

        public T Read(DS_FileOrStream ds)
        {
            switch (((DS_Base)ds).Type)
            {
                case "File":
                    return ReadFile(ds.AsFile.FilePath);
                case "Stream":
                    return ReadStream(ds.AsStream.Stream);
                default:
                    throw new Exception();
            }
        }
        public T ReadFile(string file)
        {
            BinaryFormatter serializer =new BinaryFormatter();
            using (FileStream fromFileStream = new FileStream(file,
                                                      FileMode.Open))
            {

                return (T)serializer.Deserialize(fromFileStream);
            }
  
        }
        public T ReadStream(Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            return (T)serializer.Deserialize(stream);

        }
    }



    public class Bin_Writer<T> :  IWriter<T, DS_FileOrStream> 
    {
        public void Write(T entity, DS_FileOrStream ds)
        {

            switch (((DS_Base)ds).Type)
            {
                case "File":
                    WriteFile(entity, ds.AsFile.FilePath);
                    break;
                case "Stream":
                    WriteStream(entity, ds.AsStream.Stream);
                    break;

                default:
                    throw new Exception();
            }
        }

      public void WriteFile(T entity, string file)
        {
            BinaryFormatter serializer = new BinaryFormatter();
                using (FileStream toFileStream = new FileStream(file,FileMode.Create))
                {
                    serializer.Serialize(toFileStream, entity);
                }
        }
        public void WriteStream(T entity, Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Serialize(stream, entity);


        }
    }
}
