/*
 * Xunit tests for the address-classifier loaders and tree, using a temporary directory that each
 * test run creates and deletes. Helpers write fixtures as XML, as a gzip-compressed
 * BinaryFormatter graph, or as a zip archive. The tests then read them back through KLADRLoader
 * and check node lookup, export, region IDs, ordering and the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Xml.Serialization;
using KLADR;
using Xunit;

namespace Tests
{
    public class KLADRTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own directory. Xunit constructs the class once per
        /// test, so the constructor and Dispose bracket every test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kladr-" + Guid.NewGuid().ToString("N"));

        public KLADRTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string WriteXml<T>(T value)
        {
            string file = Path.Combine(dir, typeof(T).Name + ".xml");
            using (var stream = File.Create(file))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
            return file;
        }

        /// <summary>
        /// The loader expects a gzip stream holding a BinaryFormatter graph. The GZipStream must be
        /// disposed before the file is read so the compressed data is flushed.
        /// </summary>
        private string WriteTree(object graph)
        {
            string file = Path.Combine(dir, "tree.bin");
            using (var stream = File.Create(file))
            using (var gzip = new GZipStream(stream, CompressionMode.Compress))
            {
                new BinaryFormatter().Serialize(gzip, graph);
            }
            return file;
        }

        /// <summary>
        /// KLADRNode.Create is used instead of a constructor. The link to the parent is set both
        /// ways, as Parent and ParentID on the child and as an entry in the parent's Children,
        /// because lookup and export walk both directions.
        /// </summary>
        private static KLADRNode Node(long id, string name, KLADRNode parent = null)
        {
            KLADRNode node = KLADRNode.Create();
            node.ID = id;
            node.Name = name;
            if (parent != null)
            {
                node.Parent = parent;
                node.ParentID = parent.ID;
                parent.Children.Add(node);
            }
            return node;
        }

        [Fact]
        public void ClassListNamesItsClasses()
        {
            var list = new KLADRClassificator { new KLADRClass(1, "область"), new KLADRClass(3, "город") };

            KLADRClassificator loaded = KLADRLoader.LoadKLADRClassificator(WriteXml(list));

            Assert.Equal("город", loaded.GetNameForClass(3));
            // An unknown class ID yields null rather than an exception.
            Assert.Null(loaded.GetNameForClass(2));
        }

        [Fact]
        public void ClassListWithRepeatedIdFailsToLoad()
        {
            var list = new KLADRClassificator { new KLADRClass(1, "область"), new KLADRClass(1, "край") };

            // Two classes sharing an ID make loading throw ArgumentException.
            Assert.Throws<ArgumentException>(() => KLADRLoader.LoadKLADRClassificator(WriteXml(list)));
        }

        [Fact]
        public void RegionListIsRead()
        {
            var list = new KLADRRegionList { new KLADRRegion("Москва", 77), new KLADRRegion("Московская", 50) };

            KLADRRegionList loaded = KLADRLoader.LoadKLADRRegionList(WriteXml(list));

            // Regions read back in file order, each formatted as its code, an arrow and its name.
            Assert.Equal(new[] { "77 => Москва", "50 => Московская" }, loaded.ConvertAll(r => r.ToString()));
        }

        [Fact]
        public void TreeIsReadWithItsChildren()
        {
            KLADRNode root = Node(0, "");
            KLADRNode region = Node(50, "Московская", root);
            Node(5000000100000, "Химки", region);

            KLADRNode loaded = KLADRLoader.LoadKLADRTree(WriteTree(root));

            Assert.Equal("Химки", loaded.FindNodeByID(5000000100000).Name);
            // After deserialization the child's Parent is the same object as the region in the
            // tree, so back-references are restored and not duplicated.
            Assert.Same(loaded.Children[0], loaded.Children[0].Children[0].Parent);
        }

        [Fact]
        public void TreeHoldingAnotherTypeIsRefused()
        {
            // A valid graph of some other type must be rejected with SerializationException
            // instead of being returned.
            string file = WriteTree(new Version(1, 0));

            Assert.Throws<SerializationException>(() => KLADRLoader.LoadKLADRTree(file));
        }

        [Fact]
        public void ExtractUnpacksAndReportsProgress()
        {
            string zip = Path.Combine(dir, "kladr.zip");
            using (var archive = new Ionic.Zip.ZipFile())
            {
                archive.AddEntry("a.txt", "first");
                archive.AddEntry("b.txt", "second");
                archive.Save(zip);
            }
            var reported = new List<int>();
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) => reported.Add(e.ProgressPercentage);
            string dest = Path.Combine(dir, "out");

            Assert.True(KLADRLoader.Extract(dir, dest, "kladr.zip", worker));

            Assert.Equal("second", File.ReadAllText(Path.Combine(dest, "b.txt")));
            // With two entries, progress steps to 50 and 100; Distinct allows each percentage to
            // be reported more than once.
            Assert.Equal(new[] { 50, 100 }, reported.Distinct());
        }

        [Fact]
        public void ExtractReturnsFalseWhenItCannot()
        {
            using (var archive = new Ionic.Zip.ZipFile())
            {
                archive.AddEntry("a.txt", "first");
                archive.Save(Path.Combine(dir, "kladr.zip"));
            }

            Assert.False(KLADRLoader.Extract(dir, dir, "missing.zip", new BackgroundWorker { WorkerReportsProgress = true }));
            // A missing archive gives false. A worker without WorkerReportsProgress also gives
            // false, because reporting progress on it throws and Extract turns that into a false
            // result.
            Assert.False(KLADRLoader.Extract(dir, dir, "kladr.zip", new BackgroundWorker()));
        }

        [Fact]
        public void NodeFindsExportsAndNamesItself()
        {
            KLADRNode root = Node(0, "");
            KLADRNode region = Node(50, "Московская", root);
            region.Level = 1;
            region.Prefix = "обл";
            KLADRNode city = Node(5000000100000, "Химки", region);
            city.Prefix = "г";
            Node(5000000200000, "Дубна", region);

            // Export copies only the path from the node up to the root. The copied region holds
            // just the exported city, while the original region keeps both children.
            KLADRNode copy = root.FindNodeByID(5000000100000).Export();

            Assert.Equal(50, copy.RegionID);
            Assert.Equal("5000000100000: г Химки", copy.ToString());
            Assert.Equal("50: Московская", copy.Parent.ToString());
            Assert.Equal("[ROOT]", copy.Parent.Parent.ToString());
            Assert.Equal(new[] { copy }, copy.Parent.Children);
            Assert.Single(copy.Parent.Parent.Children);
            Assert.Equal(2, region.Children.Count);
            Assert.Null(root.FindNodeByID(99));
        }

        [Fact]
        public void NodesAreEqualByIdAndOrderedByName()
        {
            KLADRNode a = Node(1, "Б");
            KLADRNode b = Node(1, "А");
            KLADRNode c = Node(2, "В");

            // Equality depends only on ID, while sorting uses Name.
            Assert.True(a.Equals(b));
            Assert.False(a.Equals(c));
            var sorted = new List<KLADRNode> { c, a, b };
            sorted.Sort();
            Assert.Equal(new[] { "А", "Б", "В" }, sorted.ConvertAll(n => n.Name));
        }

        [Theory]
        [InlineData(77L, 77L)]
        [InlineData(5000100000000L, 50L)]
        [InlineData(50000001000000100L, 50L)]
        [InlineData(5000000100000010001L, 50L)]
        public void RegionIdComesFromEachKindOfCode(long id, long region)
        {
            Assert.Equal(region, KLADRNode.GetRegionID(id));
        }

        [Fact]
        public void CacheEvictsTheLeastUsedNode()
        {
            var cache = new KLADRCache(2);
            cache.Add(Node(1, "один"));
            cache.Add(Node(2, "два"));
            // Reading node 1 leaves node 2 as the least used entry, so adding a third node to a
            // cache of capacity two evicts node 2.
            cache.Get(1);

            cache.Add(Node(3, "три"));

            Assert.Null(cache.Get(2));
            Assert.Equal("один", cache.Get(1).Name);
            Assert.Equal("три", cache.Get(3).Name);
        }
    }
}
