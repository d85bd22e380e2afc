// Stand-in for BepInEx, the mod loader: plug-in attributes and the config file.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using IniParser;
using IniParser.Model;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID;
        public string GUID { get; }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency = 1 }
        public BepInDependency(string DependencyGUID, DependencyFlags Flags) { }
    }

    public class BaseUnityPlugin
    {
        protected BaseUnityPlugin() => Config = new Configuration.ConfigFile("BepInEx/config/" + GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
        public Configuration.ConfigFile Config { get; }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;
        private readonly FileIniDataParser parser = new FileIniDataParser();
        private readonly IniData data;

        public ConfigFile(string configPath)
        {
            path = configPath;
            parser.Parser.Configuration.CommentString = "#";
            data = File.Exists(path) ? parser.ReadFile(path) : new IniData { Configuration = parser.Parser.Configuration };
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            data.Sections.AddSection(section);
            if (!data[section].ContainsKey(key))
            {
                // The description is written as a single "# " comment, unlike BepInEx, which also
                // writes setting-type and default-value lines.
                data[section].AddKey(new KeyData(key) { Value = Convert.ToString(defaultValue, CultureInfo.InvariantCulture).ToLowerInvariant(), Comments = { " " + description } });
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                parser.WriteFile(path, data);
            }
            return new ConfigEntry<T> { Value = (T)Convert.ChangeType(data[section][key], typeof(T), CultureInfo.InvariantCulture) };
        }
    }

    public class ConfigEntry<T>
    {
        /// <summary>
        /// Setting Value writes nothing back to the file, unlike BepInEx, which saves on set by
        /// default.
        /// </summary>
        public T Value { get; set; }
    }
}
