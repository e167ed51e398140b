/*
 * Builds the middleware request that turns acceleration off for one controller: the handle is
 * checked, then sent along with the action's enum name.
 */
using System.Collections.Generic;
using StorageCommon;
using Utils.ErrorCodes;
using Utils.Exceptions;

namespace MWClient.Actions
{
    public class DisableOptaneAction : MwAction
    {
        public uint ControllerId { get; set; }

        protected override void VerifyParameters()
        {
            // Zero counts as an invalid handle. Perform runs this check before it builds the
            // dictionary, so a zero handle never reaches the middleware.
            if (ControllerId == 0)
            {
                throw new UIException(UIErrorCode.InvalidControllerHandler, @"ControllerID cannot be an invalid handle");
            }
        }

        protected override Dictionary<string, object> CreateParametersDictionary()
        {
            return new Dictionary<string, object>
            {
                { "name", System.Enum.GetName(ActionName.GetType(), ActionName)},
                { "NgsaControllerHandle", ControllerId }
            };
        }

        protected override UpdateReasonDomain ActionName => UpdateReasonDomain.NgsaControllerDisable;
    }
}
