/*
 * Exception types this library throws, each deriving directly from Exception and building its
 * whole message in the constructor with string.Concat. Constructors are internal, so only code in
 * this assembly creates them, while callers catch them by type. Messages name the failing member
 * through MethodBase.ToString(), which gives the method's signature, or the offending type through
 * Type.Name.
 */
using System;

using TalviBex;

namespace ValtaVo.ValtaVo
{
    #region exceptions
    #region GC8.5 exceptions
    /// <summary>
    /// The message uses only the type's short name: a type named Foo gives "Object of type 'Foo'
    /// should have been released".
    /// </summary>
    public class UnreleasedObjectException : Exception
    {
        internal UnreleasedObjectException(Type objectType)
            : base(string.Concat(@"Object of type '", objectType.Name, @"' should have been released"))
        {
        }
    }
    #endregion GC8.5 exceptions

    /// <summary>
    /// Pass the method where the stale object was used, typically MethodBase.GetCurrentMethod(), as
    /// FreeQuery does for query errors.
    /// </summary>
    public class ReleasedOrRemovedException : Exception
    {
        internal ReleasedOrRemovedException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"attempting to use a released, closed or removed object in '", methodInfo.ToString(), @"'"))
        {
        }
    }


    public class EmptyOrNullNameException : Exception
    {
        internal EmptyOrNullNameException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"attempting to set null or empty name in '", methodInfo.ToString(), "'"))
        {
        }
    }

    public class NullIdentifierException : Exception
    {
        internal NullIdentifierException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"attempting to use a null identifier in '", methodInfo.ToString(), "'"))
        {
        }
    }

    /// <summary>
    /// Unlike NullIdentifierException, which names a method, this one names the object's type.
    /// </summary>
    public class NullObjectIdentifierException : Exception
    {
        internal NullObjectIdentifierException(Type objectType)
            : base(string.Concat(@"attempting to use a null identifier on object '", objectType.Name, "'"))
        {
        }
    }

    public class ProtectedObjectException : Exception
    {
        internal ProtectedObjectException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"attempting to use a modifier method '", methodInfo.ToString(), @"' on a read-only instance of a class"))
        {
        }
    }

    public class InvalidIndexException : Exception
    {
        internal InvalidIndexException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"attempting to access an invalid index from method '", methodInfo.ToString(), @"'"))
        {
        }
    }


    #region map-related exceptions
    public class CannotChangeIteratorWhileRunningException : Exception
    {
        internal CannotChangeIteratorWhileRunningException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"'", methodInfo.ToString(), @"' is attempting to change an iterator kind/ID while it is running"))
        {
        }
    }

    /// <summary>
    /// FreeQuery.SetText raises this with the parser's description, so a description "x" gives
    /// "query error 'x' in Void SetText(System.String)".
    /// </summary>
    public class ErrorInQueryStatementException : Exception
    {
        internal ErrorInQueryStatementException(System.Reflection.MethodBase methodInfo, string strErrorDescription)
            : base(string.Concat(@"query error '", strErrorDescription, @"' in ", methodInfo.ToString(), @""))
        {
        }
    }
    #endregion

    #region authorized exceptions
    /// <summary>
    /// The three overloads carry decreasing detail: value and parameter name, parameter name only,
    /// or neither, the last worded as an invalid property value.
    /// </summary>
    public class InvalidParameterException : Exception
    {
        internal InvalidParameterException(System.Reflection.MethodBase methodInfo, string strMethodParamName, string strParameterValue)
            : base(string.Concat(@"invalid value '", strParameterValue, @"' for parameter '", strMethodParamName, @"' in ", methodInfo.ToString(), @""))
        {
        }

        internal InvalidParameterException(System.Reflection.MethodBase methodInfo, string strMethodParamName)
            : base(string.Concat(@"invalid parameter '", strMethodParamName, @"' in ", methodInfo.ToString(), @""))
        {
        }

        internal InvalidParameterException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"invalid property value in ", methodInfo.ToString(), @""))
        {
        }
    }

    /// <summary>
    /// Both this and ProtectedObjectException report a modifying call on a read-only instance, so a
    /// handler must catch both types to cover either.
    /// </summary>
    public class ReadOnlyClassException : Exception
    {
        internal ReadOnlyClassException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"cannot call '", methodInfo.ToString(), @"' on a read only instance"))
        {
        }
    }

    /// <summary>
    /// Raised when the named method is called on something whose container is not yet attached to a
    /// map.
    /// </summary>
    public class NotAttachedToAMapException : Exception
    {
        internal NotAttachedToAMapException(System.Reflection.MethodBase methodInfo)
            : base(string.Concat(@"method '", methodInfo.ToString(), @"' cannot be called as long as its container is not attached to a map"))
        {
        }
    }
    #endregion authorized exceptions

    #endregion exceptions
}
