/*
 * Model for the daemon's XML config: a list of operation names that is empty on construction and
 * whose getter returns the live list itself.
 */
using System.Collections.Generic;

namespace Selrivo.Core.ServiceApp.Operations
{
    public class DaemonConfig
    {
        internal List<string> _operations;

        public DaemonConfig()
        {
            _operations = new List<string>();
        }

        public List<string> Operations
        {
            get
            {
                return _operations;
            }
        }
    }
}
