/*
 * Script-facing wrapper around one Snippet, created by RegWinInfo with the owning RegWinInfo and
 * the ActionContext. Paste, Extract and Connect each have an overload that defaults
 * throwExceptions to true. With false, failures are swallowed and a fallback is returned: nothing
 * for Paste, null for Extract and the untouched input for Connect. In throwing mode, both a
 * failure reported by the snippet and an exception it raises surface as ActionException carrying
 * the message. Through IScreenLinkProvider it exposes the owning RegWinInfo and the snippet's
 * screen link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    public class SnippetInfo : IScreenLinkProvider
    {
        private readonly Snippet _snippet;
        private readonly ActionContext _context;
        private readonly RegWinInfo _regWin;

        internal SnippetInfo(Snippet snippet, RegWinInfo rw, ActionContext engine)
        {
            _snippet = snippet;
            _context = engine;
            _regWin = rw;
        }

        /// <summary>
        /// Forwards to the snippet's connector parameter override for the given id.
        /// </summary>
        public void SetParameterOverride(string id, string value)
        {
            _snippet.SetConnectorParameterOverride(id, value);
        }

        public override string ToString()
        {
            return _snippet.ID;
        }

        public string ID
        {
            get { return _snippet.ID; }
        }

        public string Description
        {
            get { return _snippet.Description; }
        }

        public string Key
        {
            get { return _snippet.Key; }
        }

        public bool IsPasteable
        {
            get { return _snippet.IsPasteable; }
        }

        public bool IsExtractable
        {
            get { return _snippet.IsExtractable; }
        }

        public void Paste(string data) { Paste(data, true); }

        /// <summary>
        /// With throwExceptions true, a reported failure throws inside the try and is caught again
        /// by the catch below. The message then carries the prefix twice, e.g. "SnippetInfo.Paste
        /// exception: SnippetInfo.Paste exception: &lt;error&gt;". Extract and Connect follow the
        /// same path.
        /// </summary>
        public void Paste(string data, bool throwExceptions)
        {
            try
            {
                string error;
                if (!_snippet.Paste(data, out error))
                {
                    if (throwExceptions) { throw new ActionException("SnippetInfo.Paste exception: " + error); }
                }
            }
            catch (Exception e)
            {
                if (throwExceptions) { throw new ActionException("SnippetInfo.Paste exception: " + e.Message); }
            }
        }

        public string Extract() { return Extract(true); }

        /// <summary>
        /// Returns the extracted text on success. On failure it returns null, or throws when
        /// throwExceptions is true.
        /// </summary>
        public string Extract(bool throwExceptions)
        {
            try
            {
                string errors;
                string sdata;
                if (_snippet.Extract(out sdata, out errors))
                {
                    return sdata;
                }
                else
                {
                    if (throwExceptions) { throw new ActionException("SnippetInfo.Extract exception: " + errors); }
                    return null;
                }
            }
            catch (Exception e)
            {
                if (throwExceptions) { throw new ActionException("SnippetInfo.Extract exception: " + e.Message); }
                return null;
            }
        }

        public Dictionary<string, Dictionary<string, string>> Connect(Dictionary<string, Dictionary<string, string>> inputData) { return Connect(inputData, true); }

        /// <summary>
        /// The result dictionary created here is replaced by the out argument of _snippet.Connect.
        /// On failure the caller gets back the very inputData dictionary it passed in, not a copy.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Connect(Dictionary<string, Dictionary<string, string>> inputData, bool throwExceptions)
        {
            try
            {
                string errors;
                Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
                if (_snippet.Connect(inputData, out result, out errors))
                {
                    return result;
                }
                else
                {
                    if (throwExceptions) { throw new ActionException("Element.Connect exception: " + errors); }
                    return inputData;
                }
            }
            catch (Exception e)
            {
                if (throwExceptions) { throw new ActionException("Element.Connect exception: " + e.Message); }
                return inputData;
            }
        }

        public RegWinInfo RegWinInfo
        {
            get { return _regWin; }
        }

        /// <summary>
        /// A complex snippet reports the bounding rectangle of all its rectangles. Otherwise the
        /// first rectangle is used, or Rectangle.Empty when there are none.
        /// </summary>
        public Rectangle Location
        {
            get
            {
                if (_snippet.IsComplex)
                {
                    return Utility.GetBoundingRectangle(_snippet.GetRectangles());
                }
                else
                {
                    Rectangle[] _r = _snippet.GetRectangles();
                    return _r.Length > 0 ? _r[0] : Rectangle.Empty;
                }
            }
        }


        #region IScreenLinkProvider Members

        /// <summary>
        /// Any exception from the snippet becomes an ActionException carrying its message.
        /// </summary>
        public ScreenLink GetScreenLink()
        {
            try
            {
                return _snippet.GetScreenLink();
            }
            catch (Exception e)
            {
                throw new ActionException("SnippetInfo.GetScreenLink exception: " + e.Message);
            }
        }

        #endregion
    }
}
