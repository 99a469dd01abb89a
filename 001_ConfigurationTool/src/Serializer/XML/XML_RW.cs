/*
 * Reads and writes T as XML with XmlSerializer, to a file path or a stream picked by the data
 * source's Type string. Reads go through an XmlReader whose settings refuse DTDs and fetch no
 * external resources.
 */
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.Interface;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
namespace ConfigurationTool.Serializer.XML
{
    public class XML_Reader<T> : IReader<T, DS_FileOrStream> where T : class, new()
    {
    


        public T Read(DS_FileOrStream ds)
        {
            switch (ds.Type)
            {
                case "File":
                    return ReadFile(ds.AsFile.FilePath);
                case "Stream":
                    return ReadStream(ds.AsStream.Stream);
                default:
                    // Types other than "File" and "Stream" throw a plain Exception.
                    throw new Exception();
            }
        }
        public T ReadFile(string file)
        {
            // A new XmlSerializer is built on every call; nothing is cached between reads.
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (FileStream fs = new FileStream(file,
                                                     FileMode.Open))
            using (XmlReader reader = XmlReader.Create(fs, CreateReaderSettings()))
            {

                return (T)ser.Deserialize(reader);
            }
        }
        public T ReadStream(Stream stream)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // Disposing the reader leaves stream open, since XmlReader.Create does not close its
            // input by default; the caller still owns the stream.
            using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
            {
                return (T)ser.Deserialize(reader);
            }

        }

        private static XmlReaderSettings CreateReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // A document containing a DTD makes reading throw an XmlException instead of
            // processing the DTD.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            // With no resolver, external entities and schemas are not fetched.
            settings.XmlResolver = null;
            return settings;
        }


    }

    public class XML_Writer<T> : IWriter<T, DS_FileOrStream> 
    {


        public void Write(T entity, DS_FileOrStream ds)
        {

            switch (ds.Type)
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
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // FileMode.Create truncates an existing file before the new document is written.
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                ser.Serialize(fs, entity);
            }

        }
        public void WriteStream(T entity, Stream stream)
        {
            // Writes at the stream's current position and does not close the stream.
            XmlSerializer ser = new XmlSerializer(typeof(T)); ser.Serialize(stream, entity);


        }
    }
}
