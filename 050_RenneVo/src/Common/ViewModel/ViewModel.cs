/*
 * Declares a callback signature that takes one Exception and returns nothing.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using RenneVo.Common.Logger;

namespace RenneVo.Common.ViewModel
{
    #region Exception

    public delegate void ExceptionDelegate(Exception ex);

    #endregion
}
