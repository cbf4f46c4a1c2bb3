/*
 * A process-wide store of options keyed by string, reached through one static instance and held as
 * objects that callers convert.
 */
using System.Collections.Generic;

namespace UpdateClient
{
    public class GlobalOptions
    {
        private static GlobalOptions instance = new GlobalOptions();
        public static GlobalOptions Instance
        {
            get
            {
                return instance;
            }
        }

        public GlobalOptions()
        {
        }

        private Dictionary<string, object> _options = new Dictionary<string, object>();

        public object this[string option]
        {
            get
            {
                // Reading a key that was never set throws KeyNotFoundException.
                return _options[option];
            }
            set
            {
                _options[option] = value;
            }
        }
    }
}
