/*
 * Wraps the nested variable dictionaries that are passed to TestConnector.
 */
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
    public class VariablesForTestConnectDTO
    {
        public Dictionary<string, Dictionary<string, string>> Variables { get; set; }
    }
}
