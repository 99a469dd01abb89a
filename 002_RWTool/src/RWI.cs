/*
 * Binds one default storage channel to a reader and writer and forwards Read and Write calls to
 * them, using either the stored channel or one passed in per call. Reader, Writer and Importer
 * have protected setters, so outside these constructors only subclasses can assign them.
 */
using RW_Tool.Interface;
namespace RW_Tool
{
    /// <summary>
    /// Read-Write-Import Tool
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    public class RWI<T1, T2> : I_RWI<T1, T2>
    {
        public T2 DataStorage { get; protected set; }
        /// <summary>
        /// 数据读取器
        /// </summary>
        public IReader<T1, T2> Reader { get; protected set; }
        /// <summary>
        /// 是否设定了数据读取器
        /// </summary>
        public bool HaveReader { get { return Reader != null; } }        
        /// <summary>
        /// 数据写入器
        /// </summary>
        public IWriter<T1, T2> Writer { get; protected set; }
        /// <summary>
        /// 是否设定了数据写入器
        /// </summary>
        public bool HaveWriter { get { return Writer != null; } }
        /// <summary>
        /// 数据导入器
        /// </summary>
        public IImporter<T1, T2> Importer { get; protected set; }
        /// <summary>
        /// 是否设定了数据导入器
        /// </summary>
        public bool HaveImporter { get { return Importer != null; } }

        /// <summary>
        /// Leaves Reader, Writer and Importer null.
        /// </summary>
        public RWI(T2 ds)
        {
            this.DataStorage = ds;
        }

        public RWI(T2 ds, IReader<T1, T2> reader, IWriter<T1, T2> writer) : this(ds)
        {
            this.Reader = reader;
            this.Writer = writer;
        }

        /// <summary>
        /// Reader must be set first (see HaveReader); with a null Reader this throws
        /// NullReferenceException.
        /// </summary>
        public T1 Read() { return Reader.Read(DataStorage); }
        public T1 Read(T2 ds) { return Reader.Read(ds); }
        /// <summary>
        /// Writer must be set first (see HaveWriter), as with Read.
        /// </summary>
        public void Write(T1 entity) { Writer.Write(entity, DataStorage); }
        public void Write(T1 entity, T2 ds) { Writer.Write(entity, ds); }
    }
}
