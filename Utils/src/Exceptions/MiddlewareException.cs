using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Errors;

namespace Utils.Exceptions
{
    /// <summary>
    /// Errors the middleware reported; the code is that of the first one.
    /// </summary>
    public class MiddlewareException : OptaneException
    {
        public MiddlewareException(IEnumerable<Exception> errors)
            : base(ErrorFactory.GetErrorEnumValue(errors.First().HResult), string.Join(Environment.NewLine, errors.Select(e => e.Message)), null)
        {
        }
    }
}
