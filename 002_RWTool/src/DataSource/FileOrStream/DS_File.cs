/*
 * A data source named by a file path; FileInfo builds a new FileInfo from FilePath on each access.
 */
using System;
using System.IO;

namespace RW_Tool.DataSource.FileOrStream
{
    public class DS_File : DS_FileOrStream
    {
        public override string Type { get { return "File"; } }

        public string FilePath { get; set; }

        public DS_File(string filePath)
        {
            this.FilePath = filePath;
        }

        public FileInfo FileInfo { get { return new FileInfo(this.FilePath); } }
    }
}
