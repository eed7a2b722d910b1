/*
 * Stores key/value settings in Param.json next to the application, as a list of Key/Value pairs
 * where each value is its own JSON text. Every read goes to disk through ReadRoot. ReadRoot
 * creates a missing file and treats blank or unparsable content as an empty list, copying
 * unparsable content to a .bak file first. Writers take the shared lock, read the whole root,
 * change the entries and rewrite the entire file through WriteRoot. Values round-trip through
 * Json.NET, so GetValue<T> must ask for a type that the JSON written by SetValue<T> can
 * deserialize into.
 */
using Com.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Com.Welrivex.Db {

    /// <summary>
    /// One entry. Value holds already-serialized JSON, so a string value is stored with its quotes.
    /// </summary>
    public class ParamConfig {
        public string Key { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Root object of the file. ConfigList may deserialize as null, and both ReadRoot and WriteRoot
    /// replace that with an empty list.
    /// </summary>
    public class ParamConfigRoot {
        public List<ParamConfig> ConfigList { get; set; }
    }

    public static class ParamJsonRepo {

        private const string FileName = "Param.json";

        /// <summary>
        /// C# lock is reentrant, so ReadRoot or WriteRoot called from inside another locked method
        /// on the same thread does not block.
        /// </summary>
        private static readonly object _lock = new object();

        #region 基础属性

        public static string FilePath {
            get {
                // Resolved against the application base directory, not the current working
                // directory.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Creates the file with an empty list only when it is absent; an existing file, even an
        /// unparsable one, is left untouched.
        /// </summary>
        public static void EnsureFile() {
            lock (_lock) {
                if (!File.Exists(FilePath)) {
                    WriteRoot(new ParamConfigRoot {
                        ConfigList = new List<ParamConfig>()
                    });
                }
            }
        }

        #endregion

        #region 判断是否具有某个Key

        public static bool ContainsKey(string key) {
            if (string.IsNullOrEmpty(key)) {
                return false;
            }
            // Reads the file from disk on every call; no content is cached.
            return FindItem(key) != null;
        }

        #endregion

        #region 取值

        public static T GetValue<T>(string key) {
            // A missing, empty or unparsable value returns default(T), for example 0 for int and
            // null for reference types.
            return GetValue<T>(key, default(T));
        }

        public static T GetValue<T>(string key, T defaultValue) {
            T res;
            // A stored value that fails to deserialize is logged and then treated like a missing
            // key.
            if (TryGetValue(key, out res)) {
                return res;
            }
            return defaultValue;
        }

        public static bool TryGetValue<T>(string key, out T value) {
            value = default(T);
            if (string.IsNullOrEmpty(key)) {
                return false;
            }
            var node = FindItem(key);
            // A Value that is null or empty counts as missing.
            if (node == null || string.IsNullOrEmpty(node.Value)) {
                return false;
            }
            try {
                // Parses the stored JSON text; for example, Value 60 read as int gives 60.
                value = JsonConvert.DeserializeObject<T>(node.Value);
                return true;
            } catch (Exception e) {
                LogHelper.Error("ParamJsonRepo 解析配置失败，Key=" + key + "，" + e.Message);
                return false;
            }
        }

        #endregion

        #region 设置值

        public static bool SetValue<T>(string key, T value) {
            if (string.IsNullOrEmpty(key)) {
                LogHelper.Error("ParamJsonRepo SetValue 失败，Key 不能为空");
                return false;
            }
            lock (_lock) {
                // Reading, changing and writing all happen inside one lock hold, so concurrent
                // SetValue and Remove calls in this process do not lose each other's changes.
                var root = ReadRoot();
                var jsonValue = JsonConvert.SerializeObject(value);
                // The key match is exact and case-sensitive. Only the first match is updated, so
                // later duplicates in a hand-edited file keep their old value, while FindItem
                // reads the first.
                var node = root.ConfigList.FirstOrDefault(x => x.Key == key);
                if (node == null) {
                    root.ConfigList.Add(new ParamConfig {
                        Key = key,
                        Value = jsonValue
                    });
                } else {
                    node.Value = jsonValue;
                }
                // False when the write failed; WriteRoot has already logged the error.
                return WriteRoot(root);
            }
        }

        #endregion

        #region 删除Key

        public static bool Remove(string key) {
            if (string.IsNullOrEmpty(key)) {
                return false;
            }
            lock (_lock) {
                var root = ReadRoot();
                // Removes every entry with this key, duplicates included; when nothing matches,
                // the method returns false and the file is not rewritten.
                var count = root.ConfigList.RemoveAll(x => x.Key == key);
                if (count <= 0) {
                    return false;
                }
                return WriteRoot(root);
            }
        }

        #endregion

        #region 获取所有Key

        /// <summary>
        /// Keys come back in file order, and a duplicate key appears once per stored entry.
        /// </summary>
        public static List<string> GetKeys() {
            return ReadRoot().ConfigList.Select(x => x.Key).ToList();
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// Returns the first entry with exactly this key, or null. An unparsable file also gives
        /// null, since ReadRoot then returns an empty list.
        /// </summary>
        private static ParamConfig FindItem(string key) {
            var root = ReadRoot();
            return root.ConfigList.FirstOrDefault(x => x.Key == key);
        }

        private static ParamConfigRoot ReadRoot() {
            lock (_lock) {
                var filePath = FilePath;
                // A missing file is created empty before returning, so the first read also creates
                // the file.
                if (!File.Exists(filePath)) {
                    var root = new ParamConfigRoot {
                        ConfigList = new List<ParamConfig>()
                    };
                    WriteRoot(root);
                    return root;
                }
                var text = File.ReadAllText(filePath, Encoding.UTF8);
                // A blank file returns an empty root without being rewritten; the next successful
                // write replaces its content.
                if (string.IsNullOrWhiteSpace(text)) {
                    return new ParamConfigRoot {
                        ConfigList = new List<ParamConfig>()
                    };
                }
                try {
                    var root = JsonConvert.DeserializeObject<ParamConfigRoot>(text);
                    // File text of just null deserializes to a null root, which is handled here.
                    if (root == null) {
                        return new ParamConfigRoot {
                            ConfigList = new List<ParamConfig>()
                        };
                    }
                    if (root.ConfigList == null) {
                        root.ConfigList = new List<ParamConfig>();
                    }
                    return root;
                } catch (Exception e) {
                    LogHelper.Error("ParamJsonRepo 读取 Param.json 失败，" + e.Message);
                    // Copies the broken text to Param.json.bak, overwriting any older backup. A
                    // later SetValue rewrites Param.json from the empty list, so the earlier
                    // entries then survive only in the .bak.
                    BackupBrokenFile(filePath);
                    return new ParamConfigRoot {
                        ConfigList = new List<ParamConfig>()
                    };
                }
            }
        }

        private static bool WriteRoot(ParamConfigRoot root) {
            lock (_lock) {
                try {
                    if (root.ConfigList == null) {
                        root.ConfigList = new List<ParamConfig>();
                    }
                    var text = JsonConvert.SerializeObject(root, Formatting.Indented);
                    // The whole file is replaced with indented JSON in UTF-8 without a byte order
                    // mark.
                    File.WriteAllText(FilePath, text, new UTF8Encoding(false));
                    return true;
                } catch (Exception e) {
                    // Any IO or serialization error is logged and reported as false instead of
                    // being thrown.
                    LogHelper.Error("ParamJsonRepo 写入 Param.json 失败，" + e.Message);
                    return false;
                }
            }
        }

        private static void BackupBrokenFile(string path) {
            try {
                // A failed copy is logged and ignored, so ReadRoot still returns its empty root.
                File.Copy(path, path + ".bak", true);
            } catch (Exception e) {
                LogHelper.Error("ParamJsonRepo 备份损坏文件失败，" + e.Message);
            }
        }

        #endregion
    }

}
