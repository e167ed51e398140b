/*
 * Builds the middleware request that pairs a fast disk with a slow disk for acceleration. It
 * checks both handles, then sends them with the action name and a fixed separation flag.
 */
using System.Collections.Generic;
using StorageCommon;
using Utils.ErrorCodes;
using Utils.Exceptions;

namespace MWClient.Actions
{
    public class EnableOptaneAction : MwAction
    {
        public uint FastDiskId { get; set; }

        public uint SlowDiskId { get; set; }

        protected override UpdateReasonDomain ActionName => UpdateReasonDomain.NgsaControllerEnable;

        /// <summary>
        /// Always true and typed as object; it is sent unchanged under the "isseparationsafe" key.
        /// </summary>
        public object IsSeparationSafe => true;

        protected override void VerifyParameters()
        {
            // The fast handle is checked first, so when both handles are zero the error names the
            // fast disk.
            if (FastDiskId == 0)
            {
                throw new UIException(UIErrorCode.InvalidFastDiskHandle, @"FastDiskId cannot be an invalid handle");
            }
            if (SlowDiskId == 0)
            {
                throw new UIException(UIErrorCode.InvalidSlowDiskHandle,@"SlowDiskId cannot be an invalid handle");
            }
        }

        protected override Dictionary<string, object> CreateParametersDictionary()
        {
            return new Dictionary<string, object>
            {
                { "name", System.Enum.GetName(ActionName.GetType(), ActionName)},
                { "isseparationsafe", IsSeparationSafe},
                { "fastdiskID", FastDiskId },
                { "slowdiskID", SlowDiskId }
            };
        }
    }
}
