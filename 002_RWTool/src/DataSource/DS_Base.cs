/*
 * Abstract root of data sources; each subclass reports its kind through Type.
 */
using System;
namespace RW_Tool.DataSource
{
    public abstract class DS_Base
    {
        public abstract string Type { get; }
    }
}
