/*
 * Generic base for comparison wizards. It ties each wizard to a database comparison over IDbObject
 * comparison objects and passes the IoC container to the base wizard.
 */
using Devart.SytaTor.Wizards;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
    public abstract class ComparisonWizard<TComparison> : SytaTorWizard
        where TComparison : DatabaseComparison<ComparisonObject<IDbObject>>
    {
        protected ComparisonWizard(IIocContainer container) : base (container) { }
    }
}
