/*
 * Exercises the configuration managers against real files in a throwaway temp folder. It covers
 * the single-file manager in XML and binary form, its custom variant that stores data through a
 * transformator, and the multiple manager that keeps one file per key. MapTransformator turns a
 * dictionary into parallel key and value lists and back, so a type XmlSerializer cannot write
 * still round-trips. Each test turns UseApplicationPathPrefix off and passes a path inside its own
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using ConfigurationTool;
using ConfigurationTool.Config;
using ConfigurationTool.ConfigMultiple;
using ConfigurationTool.Serializer.Bin;
using RW_Tool.Interface.Custom;
using Xunit;
using Custom = ConfigurationTool.Config.Custom;
using MCustom = ConfigurationTool.ConfigMultiple.Custom;

namespace Tests
{
    // Each manager type keeps one instance per data type for the whole process, so each test has its own.
    public class XmlData { public string Name { get; set; } }
    [Serializable] public class BinData { public string Name { get; set; } }
    public class MultiData { public string Name { get; set; } }
    public class NeverCreatedData { }

    // XmlSerializer can't write a Dictionary: it is stored as Pairs through the transformator.
    [Serializable] public class MapData { public Dictionary<string, int> Map { get; set; } = new Dictionary<string, int>(); }
    [Serializable] public class Pairs { public List<string> Keys { get; set; } public List<int> Values { get; set; } }

    public class MapTransformator : ITransformator<MapData, Pairs>
    {
        public Pairs Transform(MapData entity)
        {
            // A Dictionary enumerates Keys and Values in matching order, so index i of both lists
            // describes the same entry.
            return new Pairs { Keys = entity.Map.Keys.ToList(), Values = entity.Map.Values.ToList() };
        }

        public MapData TransformBack(Pairs stored)
        {
            var data = new MapData();
            // Relies on both lists having equal length, since a shorter Values list throws on
            // indexing. A repeated key keeps the last value: Keys [a, a] with Values [1, 2] gives
            // Map[a] = 2.
            for (int i = 0; i < stored.Keys.Count; i++)
                data.Map[stored.Keys[i]] = stored.Values[i];
            return data;
        }
    }

    public class ConfigurationToolTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so every test gets its own GUID-named
        /// folder, which Dispose removes with all its contents.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose() { Directory.Delete(folder, true); }

        string InFolder(string name) { return Path.Combine(folder, name); }

        [Fact]
        public void Xml_manager_writes_at_creation_round_trips_shares_data_and_deletes()
        {
            // The file does not exist yet, and the test expects the constructor to write it, so
            // Exist is already true.
            var manager = new ConfigurationManager<XmlData>(new ConfigParams(InFolder("a.xml")) { UseApplicationPathPrefix = false });
            Assert.True(manager.Exist());

            manager.Data.Name = "saved";
            manager.Export();
            // Replacing Data and importing must restore the exported value. A second manager built
            // without params then sees that same data, showing the instance is shared.
            manager.Data = new XmlData();
            manager.Import();
            Assert.Equal("saved", new ConfigurationManager<XmlData>().Data.Name);

            manager.Delete();
            Assert.False(manager.Exist());
        }

        [Fact]
        public void Manager_without_params_before_creation_throws()
        {
            // NeverCreatedData is never given params anywhere, so the parameterless constructor
            // has nothing to reuse and must throw with exactly this message.
            var e = Assert.Throws<Exception>(() => new ConfigurationManager<NeverCreatedData>());
            Assert.Equal("Use ConfigurationManager(ConfigParams param) first", e.Message);
        }

        [Fact]
        public void Binary_manager_loads_an_existing_file_at_creation_and_refuses_other_types()
        {
            var path = InFolder("a.bin");
            // Writing the file first makes the manager load it at creation instead of writing
            // defaults.
            new Bin_Writer<BinData>().WriteFile(new BinData { Name = "before" }, path);

            var manager = new ConfigurationManager<BinData>(new ConfigParams(path) { Format = EnumFormat.Binary, UseApplicationPathPrefix = false });

            Assert.Equal("before", manager.Data.Name);

            // Overwriting the same path with a Pairs object checks that the binary reader rejects
            // a stored type other than its own with SerializationException.
            new Bin_Writer<Pairs>().WriteFile(new Pairs(), path);
            Assert.Throws<SerializationException>(() => new Bin_Reader<BinData>().ReadFile(path));
        }

        [Fact]
        public void Custom_manager_stores_through_the_transformator()
        {
            var manager = new Custom.ConfigurationManager<MapData, Pairs>(
                new Custom.ConfigParams<MapData, Pairs>(InFolder("map.xml"), new MapTransformator()) { UseApplicationPathPrefix = false });

            manager.Data.Map["a"] = 1;
            manager.Export();
            manager.Data = new MapData();
            manager.Import();

            Assert.Equal(1, manager.Data.Map["a"]);
        }

        [Fact]
        public void Multiple_manager_adds_removes_imports_and_recreates_by_key()
        {
            var dir = InFolder("multi");
            // Each key becomes a file named key plus .xml in dir, as the assertions below check.
            var manager = new MConfigurationManager<MultiData>(new MConfigParams(dir) { UseApplicationPathPrefix = false });

            manager.Add("a", new MultiData { Name = "A" });
            manager.Add("b", new MultiData { Name = "B" });
            manager.Add("c", new MultiData { Name = "C" });
            Assert.True(File.Exists(Path.Combine(dir, "a.xml")));
            manager.Remove("b");
            Assert.False(File.Exists(Path.Combine(dir, "b.xml")));

            manager.Data["a"].Name = "changed";
            // Import reloads from the files and discards the unsaved in-memory change to a.
            manager.Import();
            Assert.Equal("A", manager.Data["a"].Name);

            // Dropping c only from Data, not through Remove, and then exporting must leave just
            // a.xml. This shows Export is expected to delete files whose keys are gone.
            manager.Data.Remove("c");
            manager.Export();
            Assert.Equal(new[] { "a.xml" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        }

        [Fact]
        public void Custom_multiple_manager_round_trips_binary_keys_through_the_transformator()
        {
            var dir = InFolder("mmap");
            var manager = new MCustom.MConfigurationManager<MapData, Pairs>(
                new MCustom.MConfigParams<MapData, Pairs>(dir, new MapTransformator()) { Format = EnumFormat.Binary, UseApplicationPathPrefix = false });
            var one = new MapData();
            one.Map["x"] = 1;
            var two = new MapData();
            two.Map["y"] = 2;

            manager.Add("one", one);
            manager.Add("two", two);
            // Clearing Data and importing must rebuild both entries from the binary files, each
            // passed back through TransformBack.
            manager.Data.Clear();
            manager.Import();

            Assert.Equal(1, manager.Data["one"].Map["x"]);
            Assert.Equal(2, manager.Data["two"].Map["y"]);
        }
    }
}
