namespace RW_Tool.Interface.Custom
{
    /// <summary>
    /// 数据转换器: implemented by the caller
    /// </summary>
    /// <typeparam name="T1">数据实例类型</typeparam>
    /// <typeparam name="T2">stored form</typeparam>
    public interface ITransformator<T1, T2>
    {
        T2 Transform(T1 entity);
        T1 TransformBack(T2 stored);
    }
}
