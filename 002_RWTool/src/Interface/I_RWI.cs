namespace RW_Tool.Interface
{
    /// <summary>
    /// 数据读写工具
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    public interface I_RWI<T1, T2>
    {
        /// <summary>
        /// Reads from the channel the tool was made with.
        /// </summary>
        T1 Read();
        T1 Read(T2 param);
        /// <summary>
        /// Writes to the channel the tool was made with.
        /// </summary>
        void Write(T1 entity);
        void Write(T1 entity, T2 param);
    }
}
