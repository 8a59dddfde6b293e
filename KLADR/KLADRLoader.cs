/*
 * Loads KLADR data from disk. The classificator and the region list come from XML, and the node
 * tree comes from a GZip-compressed binary stream whose types a custom binder restricts. The
 * classificator's lookup table is built right after loading, so GetNameForClass works on the
 * returned object. Extract unpacks a ZIP archive with DotNetZip and forwards extraction progress
 * to a BackgroundWorker held in a static field, which each call overwrites.
 */
namespace KLADR
{
    using Ionic.Zip;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml;
    using System.Xml.Serialization;

    public static class KLADRLoader
    {
        /// <summary>
        /// Extract sets this so the static progress handler can reach the worker. All calls share
        /// it.
        /// </summary>
        private static BackgroundWorker _worker = null;

        /// <summary>
        /// Допускает при чтении дерева только типы узлов KLADR, их списков и простые типы.
        /// </summary>
        private sealed class KLADRTreeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so an unresolvable name yields null and falls through to
                // the SerializationException below. Any type that IsAllowed rejects ends there
                // too.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && IsAllowed(type))
                {
                    return type;
                }
                throw new SerializationException("Недопустимый тип в файле дерева: " + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so KLADRNode[] and int[][] pass.
                while (type.IsArray)
                {
                    type = type.GetElementType();
                }
                if (type.IsPrimitive || type == typeof(string))
                {
                    return true;
                }
                if (type == typeof(KLADRNode))
                {
                    return true;
                }
                // List<T> is allowed only when its element type is allowed, checked recursively.
                // So List<KLADRNode> passes and List<object> does not.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return IsAllowed(type.GetGenericArguments()[0]);
                }
                return false;
            }
        }

        public static T XMLDeserialize<T>(string filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            T obj = default(T);
            // DTD processing is ignored and no resolver is set, so the reader fetches no external
            // entities or documents.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };

            using (FileStream targetFile = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader reader = XmlReader.Create(targetFile, settings))
                {
                    obj = (T)ser.Deserialize(reader);
                }
                targetFile.Close();
            }

            return obj;
        }

        private static T BinaryZipDeserialize<T>(string filename)
        {
            T obj;
            var bf = new BinaryFormatter();
            // The binder runs for every type named in the stream, so deserialization stops with an
            // exception at the first type outside the allowed set.
            bf.Binder = new KLADRTreeBinder();
            
            using (Stream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fileStream.Position = 0;
                using (var gzipStream = new GZipStream(fileStream, CompressionMode.Decompress))
                {
                    obj = (T)bf.Deserialize(gzipStream);
                    gzipStream.Close();
                }
                fileStream.Close();
            }

            return obj;
        }

        /// <summary>
        /// Читает классификатор KLADR из файла, и создает соответствующие структуры в памяти.
        /// </summary>
        /// <param name="filename">Полное имя файла с классификатором</param>
        public static KLADRClassificator LoadKLADRClassificator(string filename)
        {
            // XmlSerializer fills only the list items, so the private lookup table has to be built
            // here.
            KLADRClassificator classificator = XMLDeserialize<KLADRClassificator>(filename);
            classificator.Hash();
            return classificator;
        }

        /// <summary>
        /// Читает дерево KLADR из файла, и создает соответствующие структуры в памяти.
        /// </summary>
        /// <param name="filename">Полное имя файла с деревом KLADR</param>
        public static KLADRNode LoadKLADRTree(string filename)
        {
            return BinaryZipDeserialize<KLADRNode>(filename);
        }

        /// <summary>
        ///  Возвращает список регионов
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static KLADRRegionList LoadKLADRRegionList(string filename)
        {
            return XMLDeserialize<KLADRRegionList>(filename);
        }

        private static void ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            if (e.EntriesTotal > 0)
            {
                // For example, 3 of 8 entries gives 37.5, which is truncated to 37. A result of
                // zero is not reported, and a total of zero is skipped so there is no division by
                // zero.
                int progress = (int)(((double)e.EntriesExtracted / e.EntriesTotal) * 100);
                if (progress > 0)
                {
                    _worker.ReportProgress(progress);
                }
            }
        }

        public static bool Extract(string srcPath, string destPath, string filename, BackgroundWorker worker)
        {
            _worker = worker;
            string src = Path.Combine(srcPath, filename);
            try
            {
                using (ZipFile zip = ZipFile.Read(src))
                {
                    zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(ExtractProgress);
                    // Existing files in destPath are replaced without prompting.
                    zip.ExtractAll(destPath, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
