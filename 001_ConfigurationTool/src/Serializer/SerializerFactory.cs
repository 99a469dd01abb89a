/*
 * Builds the I_RWI object that a configuration entity uses. It is bound by default to one file and
 * backed by the XML or binary reader and writer for the chosen format.
 */
using RW_Tool;
using RW_Tool.DataSource;
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.Interface;
using RW_Tool.Interface.Custom;
using System;
using System.Xml.Serialization;
namespace ConfigurationTool.Serializer
{
    class SerializerFactory
    {
    

        public I_RWI<T, DS_FileOrStream> GetSerializer<T>(string file, EnumFormat format) where T : class, new()
        {
            switch (format)
            {
                case EnumFormat.XML:
                    return new RWI<T, DS_FileOrStream>(new DS_File(file), new XML.XML_Reader<T>(), new XML.XML_Writer<T>());
                case EnumFormat.Binary:
                    return new RWI<T, DS_FileOrStream>(new DS_File(file), new Bin.Bin_Reader<T>(), new Bin.Bin_Writer<T>());
                default:
                    // An EnumFormat value outside XML and Binary, such as a cast integer, gets a
                    // plain Exception.
                    throw new Exception();
            }
        }
        public I_RWI<T1, DS_FileOrStream> GetSerializer_Custom<T1, T3>(string file, EnumFormat format,ITransformator<T1, T3> transformator) where T1 : class, new() where T3 : class, new()

        {
            switch (format)
            {
                // The reader and writer work on T3 while the returned object exposes T1, so the
                // transformator sits between the file's type and the caller's.
                case EnumFormat.XML:
                    return new RWI_Custom<T1, DS_FileOrStream, T3>(
                        new DS_File(file),
                        transformator,
                        new XML.XML_Reader<T3>(),
                        new XML.XML_Writer<T3>());
                case EnumFormat.Binary:
                    return new RWI_Custom<T1, DS_FileOrStream, T3>(
                        new DS_File(file),
                        transformator,
                        new Bin.Bin_Reader<T3>(),
                        new Bin.Bin_Writer<T3>());
                default:
                    throw new Exception();
            }
        }

    }
}
