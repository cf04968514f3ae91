/*
 * Keeps in memory the parameter values for the engine's current action, seeded from the defaults
 * its runtime reports. Reads and writes accept only keys seeded at construction and throw
 * otherwise.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Core
{
    public class ConfigSimulator : IConfigStorage
    {
        ActionEngine _engine;

        public ActionEngine Engine
        {
            get
            {
                return _engine;
            }
        }

        Dictionary<String, String> _storage = new Dictionary<string, string>();

        public ConfigSimulator(ActionEngine engine)
        {
            _engine = engine;

            if (engine.CurrentAction.HasParameters)
            {
                // When HasParameters is true, the runtime must implement IHasParameters, or this
                // cast throws InvalidCastException.
                foreach (RenneVo.Scripting.Actions.ActionParameter parameter in ((RenneVo.Scripting.Actions.IHasParameters)engine.CurrentAction.Runtime).GetDefaultParameters())
                {
                    // The key is the action key followed directly by the parameter ID, so "Act"
                    // and "Size" give "ActSize". Dictionary.Add throws if two defaults yield the
                    // same key.
                    _storage.Add(engine.CurrentAction.Key + parameter.ID, parameter.Value);
                }
            }
        }

        public string GetParameterValue(string actionKey, string id)
        {
            string key = actionKey + id;
            if (_storage.ContainsKey(key))
            {
                return _storage[key];
            }
            else
            {
                throw new Exception("Unknown parameter: " + id);
            }
        }

        public void SetParameterValue(string actionKey, string id, string value)
        {
            string key = actionKey + id;
            if (_storage.ContainsKey(key))
                _storage[key] = value;
            else
            {
                throw new Exception("Unknown parameter: " + id);
            }
        }
    }
}
