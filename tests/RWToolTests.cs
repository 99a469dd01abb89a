/*
 * Round-trips a small serializable object through the XML and binary readers and writers. It runs
 * first on an in-memory stream and then through an RWI bound to a temp file.
 */
using System;
using System.IO;
using ConfigurationTool.Serializer.Bin;
using ConfigurationTool.Serializer.XML;
using RW_Tool;
using RW_Tool.DataSource.FileOrStream;
using Xunit;

namespace Tests
{
    [Serializable] public class RwData { public string Name { get; set; } }

    public class RWToolTests
    {
        static string ThroughStream(RW_Tool.Interface.IWriter<RwData, DS_FileOrStream> writer, RW_Tool.Interface.IReader<RwData, DS_FileOrStream> reader)
        {
            var stream = new MemoryStream();
            writer.Write(new RwData { Name = "value" }, new DS_Stream { Stream = stream });
            // Writing leaves the position at the end, where the reader would find nothing, so the
            // stream is rewound first.
            stream.Position = 0;
            return reader.Read(new DS_Stream { Stream = stream }).Name;
        }

        [Fact]
        public void Readers_and_writers_round_trip_on_a_stream_and_rwi_on_its_file()
        {
            Assert.Equal("value", ThroughStream(new XML_Writer<RwData>(), new XML_Reader<RwData>()));
            Assert.Equal("value", ThroughStream(new Bin_Writer<RwData>(), new Bin_Reader<RwData>()));

            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // RWI holds the source, reader and writer together, so Write and Read need no further
            // arguments.
            var rwi = new RWI<RwData, DS_FileOrStream>(new DS_File(path), new XML_Reader<RwData>(), new XML_Writer<RwData>());
            rwi.Write(new RwData { Name = "file" });
            Assert.Equal("file", rwi.Read().Name);
            File.Delete(path);
        }
    }
}
