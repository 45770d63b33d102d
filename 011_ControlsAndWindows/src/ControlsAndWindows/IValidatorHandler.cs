/*
 * Contract for validating whatever the implementer holds, taking no argument and returning a
 * ValidateResult.
 */
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public interface IValidatorHandler
    {
        ValidateResult Validate();
    }
}
