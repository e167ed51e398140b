/*
 * Base for middleware actions. Perform runs on a task: it validates through the subclass, invokes
 * the action by its enum value with the subclass's parameter dictionary, and turns any returned
 * errors into one exception.
 */
using System.Threading.Tasks;
using StorageCommon;
using PSI;
using System.Collections.Generic;
using System.Linq;
using Utils.Exceptions;
using Utils.Errors;

namespace MWClient.Actions
{
    public abstract class MwAction
    {
        protected abstract void VerifyParameters();
        protected abstract Dictionary<string, object> CreateParametersDictionary();
        protected abstract UpdateReasonDomain ActionName { get; }

        public Task Perform()
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyParameters();
                PsiSystemDataModel.InvokeAction(ActionName, CreateParametersDictionary(), out List<MwError> errors);
                // All returned errors are mapped in the Optane category and thrown together.
                if (errors.Count > 0)
                {
                    throw new MiddlewareException(errors.Select(e => ErrorFactory.Create(e.HResult, ErrorCategory.Optane)));
                }
            });
        }
    }
}
