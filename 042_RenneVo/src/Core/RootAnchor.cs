/*
 * Anchor for the top of a RegWin's path tree. Its ID is the literal Root at which
 * PathProvider.RootPath stops, and its node link comes from the RegWin given to Create.
 */
using System;
using RenneVo.Core;

namespace RenneVo.Core
{

    /// <summary>
    /// Summary description for RootAnchor.
    /// </summary>
    public class RootAnchor : IAnchor
	{
        #region Constructors
        
        /// <summary>
        /// The only way to build one; the private constructor makes sure the RegWin gets set.
        /// </summary>
        public static RootAnchor Create(RegWin regWin)
        {
            return new RootAnchor() {_regWin = regWin};
        }

        private RootAnchor()
        {
        }
        
        #endregion Constructors

        #region Properties
        RegWin _regWin;

        public String AnchorID
        {
            get { return "Root"; }
        }

        public String AnchorDisplayName
        {
            get { return "Root"; }
        }

        #endregion Properties
        #region Methods

        public NodeLink GetNodeLink()
        {
            return _regWin.GetRootNodeLink();
        }

        #endregion Methods
    }
}
