namespace RW_Tool.Interface
{
    /// <summary>
    /// 数据导入器
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">数据存储通道类型</typeparam>
    public interface IImporter<T1, T2>
    {
        /// <summary>
        /// Puts the entity's data into the channel, as opposed to Write.
        /// </summary>
        void Import(T1 entity, T2 param);
    }
}
