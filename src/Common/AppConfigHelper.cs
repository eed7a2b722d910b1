/*
 * Reads and writes appSettings entries of the executable's config file. A write adds the key if it
 * is absent, otherwise overwrites it, and saves only what was modified.
 */
using System.Configuration;

namespace Com.Common {
    /// <summary>
    /// 程序配置文件 appSettings 读写
    /// </summary>
    public static class AppConfigHelper {

        /// <summary>
        /// 读取，不存在时返回 null
        /// </summary>
        public static string GetValueByKey(string key) {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 添加或修改，保存文件并刷新
        /// </summary>
        public static void SetValueByKey(string key, string value) {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var settings = config.AppSettings.Settings;
            if (settings[key] == null) {
                settings.Add(key, value);
            } else {
                settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
            // Refreshing drops the cached section, so the next GetValueByKey sees the value just
            // saved without a restart.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
