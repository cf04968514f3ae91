/*
 * Wraps an Appspace for scripts: it exposes the appspace's descriptive properties and hands out
 * RegWinInfo wrappers for its registered windows. GetRegWin and GetRegWins share one cache keyed
 * by the RegWin object. Repeated calls on the same AppspaceInfo therefore return the same
 * RegWinInfo for a given RegWin. Per-wrapper state, such as ScanInterval and an active scanner,
 * survives between lookups. Every wrapper is built with this AppspaceInfo and the same
 * ActionContext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using RenneVo.Core;
using RenneVo.Logging;

namespace RenneVo.Scripting.Actions
{
    public class AppspaceInfo
    {
        readonly Appspace _appspace;
        readonly ActionContext _context;

        /// <summary>
        /// Maps each RegWin object to its RegWinInfo. The key is the RegWin instance itself, not
        /// its ID, so a RegWin object that is not already a key gets a new wrapper even if its ID
        /// matches an earlier one.
        /// </summary>
        readonly Hashtable _regWinInfoCache = new Hashtable();

        internal AppspaceInfo(Appspace appspace, ActionContext context)
        {
            this._appspace = appspace;
            _context = context;
        }

        /// <summary>
        /// Compares IDs by lowercasing both sides, so "Main" finds a RegWin whose ID is "MAIN". The
        /// first match in RegWins order is returned, from the cache if present, otherwise newly
        /// created and cached. If nothing matches, an ActionException naming the id is thrown.
        /// </summary>
        public RegWinInfo GetRegWin(string id)
        {
            foreach (RegWin rw in _appspace.RegWins)
            {
                if (rw.ID.ToLower() == id.ToLower())
                {
                    if (_regWinInfoCache.ContainsKey(rw))
                    {
                        return (RegWinInfo)_regWinInfoCache[rw];
                    }
                    else
                    {
                        RegWinInfo result = new RegWinInfo(rw, this, _context); _regWinInfoCache.Add(rw, result);
                        return result;
                    }
                }
            }
            throw new ActionException("Invalid RegWin ID: " + id);
        }

        /// <summary>
        /// Returns one wrapper per RegWin, in the appspace's order. Any RegWin not yet seen is
        /// created and cached, so these are the same instances GetRegWin hands out.
        /// </summary>
        public RegWinInfo[] GetRegWins()
        {
            List<RegWinInfo> result = new List<RegWinInfo>();

            // getting one of these regwins up to being scanned can be a costly operation, so 
            // holding on to regwins should save this cost providing the regwins themselves are not
            // recreated every script invocation

            foreach (RegWin rw in _appspace.RegWins)
            {
                if (_regWinInfoCache.ContainsKey(rw))
                {
                    result.Add((RegWinInfo)_regWinInfoCache[rw]);
                }
                else
                {
                    RegWinInfo rws = new RegWinInfo(rw, this, _context);
                    _regWinInfoCache.Add(rw, rws);
                    result.Add(rws);
                }
            }
            return result.ToArray();
        }

        public string ID
        {
            get { return _appspace.ID; }
        }

        public string Description
        {
            get { return _appspace.Description; }
        }

        public string URL
        {
            get { return _appspace.URL; }
        }

        /// <summary>
        /// Returns the appspace's IconImage.
        /// </summary>
        public Image Image
        {
            get { return _appspace.IconImage; }
        }

        public string Publisher
        {
            get { return _appspace.Publisher; }
        }

        public string Key
        {
            get { return _appspace.Key; }
        }

    }
}
