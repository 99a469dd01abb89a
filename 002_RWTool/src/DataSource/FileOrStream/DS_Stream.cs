/*
 * A data source that wraps a Stream, which is set after construction.
 */
using System;
using System.IO;

namespace RW_Tool.DataSource.FileOrStream
{
    public class DS_Stream : DS_FileOrStream
    {
        public override string Type { get { return "Stream"; } }

        public Stream Stream { get; set; }
    }
}
