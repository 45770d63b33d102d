/*
 * Contract for checking a given object and reporting the outcome as a ValidateResult.
 */
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public interface IValidator
    {
        ValidateResult Validate(object o);
    }
}
