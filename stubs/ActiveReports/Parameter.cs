// Plain stand-in for the commercial DataDynamics ActiveReports renderer, which is not served.
// Only the members the library calls are here.
using System.Collections.ObjectModel;
using System.Linq;

namespace DataDynamics.ActiveReports
{
    /// <summary>
    /// Stand-in report parameter.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Kind of value a parameter holds.
        /// </summary>
        public enum DataType
        {
            String,
            Date,
            Boolean,
            Integer
        }

        public string Key { get; set; }

        public DataType Type { get; set; }

        public bool PromptUser { get; set; }

        public string Prompt { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Stand-in parameter collection: looked up by key, null when absent.
    /// </summary>
    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string key]
        {
            get { return this.FirstOrDefault(p => p.Key == key); }
        }

        public new int Add(Parameter parameter)
        {
            base.Add(parameter);
            return Count - 1;
        }
    }
}
