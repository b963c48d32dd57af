/*
 * Defines a startup module whose ModuleName is simply its own class name.
 */
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.XF.AppStart;

namespace VellaTix.XF.AppStart
{
    public class VellaTixXfModule :StartupModule
    {
        public override string ModuleName => nameof(VellaTixXfModule);      
    }
}
