/*
 * Maps the "mellelix.service" configuration section onto two collections: "databases", holding
 * name and connection string pairs, and "settings", holding key and value pairs. Each collection
 * uses its name or key attribute as the element key, which BaseGet and BaseAdd work through.
 * GlobalFunctions and DABase open this section through ConfigurationManager and read their values
 * from the settings collection.
 */
using System.Configuration;

namespace Mellelix.CommonUtilities.ConfigSections
{
    /// <summary>
    /// The "mellelix.service" section of the service configuration: its databases and settings.
    /// </summary>
    public class ServiceConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("databases", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ConfigDatabases))]
        public ConfigDatabases Databases
        {
            // The ConfigurationCollection attribute makes the configuration system create this
            // value as a ConfigDatabases, so the cast holds.
            get { return (ConfigDatabases)this["databases"]; }
        }

        [ConfigurationProperty("settings", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ConfigSettings))]
        public ConfigSettings Settings
        {
            get { return (ConfigSettings)this["settings"]; }
        }

        /// <summary>
        /// The section is always written whole: Mono drops unmodified elements when saving only
        /// the modified ones.
        /// </summary>
        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            return base.SerializeSection(parentElement, name, ConfigurationSaveMode.Full);
        }
    }

    public class ConfigDatabase : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("connectionString", IsRequired = true)]
        public string ConnectionString
        {
            get { return (string)this["connectionString"]; }
            set { this["connectionString"] = value; }
        }
    }

    public class ConfigDatabases : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfigDatabase();
        }

        /// <summary>
        /// Name is the element key, matching the IsKey flag on its property, so databases are told
        /// apart by name alone.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConfigDatabase)element).Name;
        }

        /// <summary>
        /// BaseAdd is protected, so this public wrapper lets code outside the class add a database.
        /// </summary>
        public void Add(ConfigDatabase database)
        {
            BaseAdd(database);
        }
    }

    public class ConfigSetting : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }

    public class ConfigSettings : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfigSetting();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConfigSetting)element).Key;
        }

        /// <summary>
        /// Looks up a setting by key and returns null when there is none, which lets
        /// GetLatestYahooExchangeRate report a missing setting; "new" hides the string indexer that
        /// ConfigurationElement declares.
        /// </summary>
        public new ConfigSetting this[string key]
        {
            get { return (ConfigSetting)BaseGet(key); }
        }
    }
}
