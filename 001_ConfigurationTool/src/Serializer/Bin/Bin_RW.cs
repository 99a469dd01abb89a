/*
 * Reads and writes T with BinaryFormatter, to either a file path or a stream, chosen by the data
 * source's Type string. Every read goes through Bin_Binder, which only lets the formatter create
 * types reachable from T, so a file holding other types fails with a SerializationException
 * instead of loading.
 */
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigurationTool.Serializer.Bin
{
    public class Bin_Reader<T> : IReader<T, DS_FileOrStream> where T : class, new()
    {

        public T Read(DS_FileOrStream ds)
        {
            switch (ds.Type)
            {
                case "File":
                    return ReadFile(ds.AsFile.FilePath);
                case "Stream":
                    return ReadStream(ds.AsStream.Stream);
                default:
                    // Any Type other than "File" or "Stream" ends in a plain Exception.
                    throw new Exception();
            }
        }
        public T ReadFile(string file)
        {
            BinaryFormatter serializer =new BinaryFormatter();
            serializer.Binder = new Bin_Binder<T>();
            // FileMode.Open throws if the file is missing; the using block closes the file after
            // Deserialize.
            using (FileStream fromFileStream = new FileStream(file,
                                                      FileMode.Open))
            {

                return (T)serializer.Deserialize(fromFileStream);
            }
  
        }
        public T ReadStream(Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Binder = new Bin_Binder<T>();
            // The caller keeps ownership of stream, which is read from its current position and
            // not closed.
            return (T)serializer.Deserialize(stream);

        }
    }

    // Lets a file hold only T and the types its serializable fields reach, mscorlib's generic types over those
    // (a Dictionary's comparer and pairs), and subclasses that a reached type's own assembly declares.
    class Bin_Binder<T> : SerializationBinder
    {
        static readonly Assembly Mscorlib = typeof(object).Assembly;
        /// <summary>
        /// Grows as types are allowed, including ones accepted later by BindToType.
        /// </summary>
        readonly HashSet<Type> Allowed = new HashSet<Type>();

        public Bin_Binder()
        {
            Allow(typeof(T));
        }

        void Allow(Type type)
        {
            // Add returns false for a type already present, which stops recursion on
            // self-referencing types; null comes from GetElementType on non-array types.
            if (type == null || !Allowed.Add(type))
                return;
            Allow(type.GetElementType());
            foreach (Type argument in type.GetGenericArguments())
                Allow(argument);
            // Walks every base type, since a base's private fields are only returned when that
            // base itself is asked; NonSerialized fields are skipped because they are never
            // written.
            for (Type t = type; t != null; t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized)
                        Allow(field.FieldType);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !(Allowed.Contains(type)
                || type.IsGenericType && type.Assembly == Mscorlib && type.GetGenericArguments().All(Allowed.Contains)
                || type.Assembly != Mscorlib && Allowed.Any(allowed => allowed.Assembly == type.Assembly && allowed.IsAssignableFrom(type))))
                throw new SerializationException("Type not allowed in a " + typeof(T).Name + " file: " + typeName);
            // Allowing the accepted type too lets its own fields' types through; for example, a
            // subclass found in a file adds the fields it declares.
            Allow(type);
            return type;
        }
    }



    public class Bin_Writer<T> :  IWriter<T, DS_FileOrStream> 
    {
        public void Write(T entity, DS_FileOrStream ds)
        {

            switch (ds.Type)
            {
                case "File":
                    WriteFile(entity, ds.AsFile.FilePath);
                    break;
                case "Stream":
                    WriteStream(entity, ds.AsStream.Stream);
                    break;

                default:
                    throw new Exception();
            }
        }

      public void WriteFile(T entity, string file)
        {
            BinaryFormatter serializer = new BinaryFormatter();
                // FileMode.Create replaces any existing file, so the old contents are gone even if
                // Serialize then fails.
                using (FileStream toFileStream = new FileStream(file,FileMode.Create))
                {
                    serializer.Serialize(toFileStream, entity);
                }
        }
        public void WriteStream(T entity, Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            // Writes at the stream's position and leaves the stream open for the caller.
            serializer.Serialize(stream, entity);


        }
    }
}
