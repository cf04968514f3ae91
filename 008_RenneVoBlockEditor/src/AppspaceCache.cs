/*
 * Keeps an in-memory list of appspaces, found by URI, and copies each added appspace's connectors
 * into one global connector collection. GetAppspace returns a cached match when enabled; otherwise
 * it loads the appspace through AssetManager.Current and adds it. Turning the cache off empties
 * both the list and the connectors. The constructor makes the instance the static
 * GlobalConnector.Manager, so connector calls go to the most recently built cache.
 */
using RenneVo.Core;
using System;
using System.Collections.Generic;

namespace RenneVo.BlockEditor
{
    public class AppspaceCache : IConnectorManager, IAppspaceCache
    {
        private readonly List<Appspace> _appspaces = new List<Appspace>();
        private bool _enabled = true;
        private readonly ConnectorCollection _globalConnectors = new ConnectorCollection();


        public AppspaceCache()
        {
            // A later construction replaces this registration.
            GlobalConnector.Manager = this;
        }

        /// <summary>
        /// Only clears each registered window's Window reference; the appspaces and connectors stay
        /// cached.
        /// </summary>
        public void ResetAppspaces()
        {
            foreach (var a in _appspaces)
            {
                foreach (var rw in a.RegWins)
                {
                    if (rw.Window != null)
                    {
                        rw.Window = null;
                    }
                }
            }
        }

        /// <summary>
        /// Both are cleared together so connectors from dropped appspaces don't linger in the
        /// global collection.
        /// </summary>
        public void Clear()
        {
            _appspaces.Clear();
            GlobalConnectors.Clear();
        }

        public bool Enabled
        {
            get { return _enabled; }
            // Setting false empties the cache right away; setting true reloads nothing.
            set
            {
                _enabled = value;
                if ( !_enabled )
                {
                    Clear();
                }
            }
        }

        /// <summary>
        /// Connectors go through the interface method so they land in GlobalConnectors; this method
        /// does not check for duplicate appspaces or connectors.
        /// </summary>
        public void Add(Appspace a)
        {
            if (a.IsValid())
            {
                _appspaces.Add(a);
                foreach (var connector in a.Connectors)
                {
                    ((IConnectorManager)this).ConnectorAdd(connector);
                }
            }
            else
            {
                throw new Exception("Cannot load an an invalid appspace: " + a.ID);
            }
        }

        /// <summary>
        /// A miss, or a call while disabled, falls through to a download that is then passed to
        /// Add, so even a disabled cache ends up holding that appspace. Any failure, including Add
        /// rejecting an invalid appspace, is rethrown with the uri and the inner message.
        /// </summary>
        public Appspace GetAppspace(string uri)
        {
            if ( Enabled )
            {
                foreach (var a in _appspaces)
                {
                    if (Utility.CompareURI(a.URL, uri))
                    {
                        return a;
                    }
                }
            }
            else
            {
                Clear();
            }
            try
            {
                var asset = AssetManager.Current.GetAppspaceAsset(uri);
                var a = asset.Appspace;
                try
                {
                    Add(a);
                    return a;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unabled to download appspace, " + uri + "..." + ex.Message);
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the internal list.
        /// </summary>
        public Appspace[] GetAppspaces()
        {
            List<Appspace> list = new List<Appspace>();
            foreach (var a in _appspaces)
            {
                list.Add(a);
            }
            return list.ToArray();
        }

        ConnectorCollection IConnectorManager.GlobalConnectors
        {
            get { return GlobalConnectors; }
        }

        public Connector ConnectorImport()
        {
            throw new NotImplementedException();
        }

        public Connector ConnectorImport(string fileName)
        {
            throw new NotImplementedException();
        }

        public ConnectorCollection GlobalConnectors
        {
            get { return _globalConnectors; }
        }

        void IConnectorManager.ConnectorRemove(Connector c)
        {
            throw new NotImplementedException();
        }

        void IConnectorManager.ConnectorRefresh(Connector connector)
        {
            throw new NotImplementedException();
        }

        void IConnectorManager.ConnectorAdd(Connector connector)
        {
            GlobalConnectors.Add(connector);
        }

        /// <summary>
        /// Uses the same URI match as GetAppspace but ignores Enabled and never downloads.
        /// </summary>
        public bool IsCached(string uri)
        {
            foreach (var a in _appspaces)
            {
                if (Utility.CompareURI(a.URL, uri))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
