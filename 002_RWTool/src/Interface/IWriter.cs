namespace RW_Tool.Interface
{
    /// <summary>
    ///  数据写入器
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    public interface IWriter<T1, T2>
    {
        /// <summary>
        /// Stores the entity into the channel.
        /// </summary>
        void Write(T1 entity, T2 param);
    }
}
