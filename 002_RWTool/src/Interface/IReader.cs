namespace RW_Tool.Interface
{
    /// <summary>
    /// 数据导出器
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    public interface IReader<T1, T2>
    {
        /// <summary>
        /// Builds a new entity from the channel.
        /// </summary>
        T1 Read(T2 param);
    }
}
