/*
 * A script-facing view of one MappingElement, tied to the MappingInfo that built it. Most
 * properties read straight through to the element, and equality and hashing follow its Key. Paste
 * and Extract turn the element's success flag and message into an ActionException, or into quiet
 * failure, depending on throwExceptions. GetScreenLink goes back through the element's bound
 * mapping to reach a snippet's screen location.
 */
using System;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    public class MappingElementInfo
    {
        private readonly MappingElement _element;
        private readonly MappingInfo _mapping;

        internal MappingElementInfo(MappingElement element, MappingInfo mapping)
        {
            // The element is required because every member reads from it; a null mapping is
            // accepted.
            if (element == null) throw new ArgumentNullException("element");
            _element = element;
            _mapping = mapping;
        }

        /// <summary>
        /// Two infos are equal when their Keys match, even if they wrap different element instances
        /// or belong to different MappingInfo objects. GetHashCode uses the same Key, so the pair
        /// stays consistent in dictionaries and sets.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MappingElementInfo))
            {
                return false;
            }
            return ((MappingElementInfo)obj).Key == Key;
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        public bool CanHilight
        {
            get { return _element.CanHilight; }
        }

        public bool HasScreenLink
        {
            get { return _element.HasScreenLink; }
        }


        public MappingInfo Mapping
        {
            get { return _mapping; }
        }

        public string DisplayName
        {
            get { return _element.DisplayName; }
        }

        public string ID
        {
            get { return _element.ID; }
        }

        public bool IsAvailable
        {
            get { return _element.IsAvailable; }
        }

        public bool IsBound
        {
            get { return _element.IsBound; }
        }

        public bool IsExtractable
        {
            get { return _element.IsExtractable; }
        }

        public bool IsPasteable
        {
            get { return _element.IsPasteable; }
        }
        
        public string Key
        {
            get { return _element.Key; }
        }

        /// <summary>
        /// Defaults to throwing, so a failed paste stops the script.
        /// </summary>
        public void Paste(string data)
        {
            Paste(data, true);
        }

        /// <summary>
        /// With throwExceptions false, both a false result from the element and any exception it
        /// raises are swallowed, and the caller gets no sign of failure.
        /// </summary>
        public void Paste(string data, bool throwExceptions)
        {
            try
            {
                string message;
                if (!_element.Paste(data, out message))
                {
                    if (throwExceptions)
                    {
                        throw new ActionException("MappingElementInfo.Paste exception: " + message);
                    }
                }
            }
            catch (Exception x)
            {
                if (throwExceptions)
                {
                    throw new ActionException("MappingElementInfo.Paste exception: " + x.Message);
                }
            }
        }

        public string Extract()
        { 
            return Extract(true);
        }

        /// <summary>
        /// Returns the extracted data on success. On failure it throws an ActionException carrying
        /// the element's message, or returns null when throwExceptions is false. The catch turns
        /// any other exception into an ActionException that keeps only the message.
        /// </summary>
        public string Extract(bool throwExceptions)
        {
            try
            {
                string message, data;
                if (_element.Extract(out data, out message))
                {
                    return data;
                }
                if (throwExceptions)
                {
                    throw new ActionException(message);
                }
                return null;
            }
            catch (Exception ex)
            {
                if (throwExceptions)
                {
                    throw new ActionException(ex.Message);
                }
                return null;
            }
        }

        public ScreenLink GetScreenLink()
        {
            // Looks the element up again by ID in the mapping it is bound to, and only a match
            // bound to a snippet yields a ScreenLink. The message from the snippet's GetScreenLink
            // is discarded.
            MappingElement refElement = _element.BoundToMapping.GetMappingElementByID(_element.ID);
            if (refElement.IsBoundToSnippet)
            {
                string message;
                return refElement.GetSnippet().GetScreenLink(out message);
            }
            throw new Exception("ScreenLink is not available unless bound to snippet");
        }
    }
}
