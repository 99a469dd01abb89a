using RW_Tool.Interface;
using RW_Tool.Interface.Custom;
namespace RW_Tool
{
    /// <summary>
    /// Read-Write Tool that stores the data in the form its transformator gives
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    /// <typeparam name="T3">stored form</typeparam>
    public class RWI_Custom<T1, T2, T3> : I_RWI<T1, T2>
    {
        /// <summary>
        /// 数据转换器
        /// </summary>
        public ITransformator<T1, T3> Transformator { get; protected set; }
        /// <summary>
        /// Reads and writes the stored form
        /// </summary>
        public RWI<T3, T2> Stored { get; protected set; }

        public RWI_Custom(T2 ds, ITransformator<T1, T3> transformator, IReader<T3, T2> reader, IWriter<T3, T2> writer)
        {
            this.Transformator = transformator;
            this.Stored = new RWI<T3, T2>(ds, reader, writer);
        }

        public T1 Read() { return Transformator.TransformBack(Stored.Read()); }
        public T1 Read(T2 ds) { return Transformator.TransformBack(Stored.Read(ds)); }
        public void Write(T1 entity) { Stored.Write(Transformator.Transform(entity)); }
        public void Write(T1 entity, T2 ds) { Stored.Write(Transformator.Transform(entity), ds); }
    }
}
