/*
 * Base of file and stream sources; check IsFile or IsStream before calling AsFile or AsStream,
 * whose casts otherwise throw.
 */
namespace RW_Tool.DataSource.FileOrStream
{
    public abstract class DS_FileOrStream : DS_Base
    {
        public DS_File AsFile { get { return (DS_File)this; } }
        public bool IsFile { get { return this is DS_File; } }
        public DS_Stream AsStream { get { return (DS_Stream)this; } }
        public bool IsStream { get { return this is DS_Stream; } }
    }
}
