using System;
using System.Runtime.InteropServices;
using Utils.ErrorCodes;

namespace Utils.Errors
{
    /// <summary>
    /// Turns the status codes that the middleware reports into the tool's errors.
    /// </summary>
    public static class ErrorFactory
    {
        public static Exception Create(int hresult, ErrorCategory category)
        {
            return new ExternalException($"{category} error: {GetErrorEnumValue(hresult)}", hresult);
        }

        public static Enum GetErrorEnumValue(int hresult) => (IsiStatusErrorCode)hresult;
    }
}
