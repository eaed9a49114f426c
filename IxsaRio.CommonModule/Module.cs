/*
 * Registers an IoC module extension whose Load method adds no registrations.
 */
using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Utils;
using Collect.Constants;

namespace IxsaRio.CommonModule
{
    [Mono.Addins.Extension(typeof(IoCModule))]
    public class Module : IoCModule
    {
        protected override void Load()
        {
        }
    }
}
