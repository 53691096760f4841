/*
 * Read-only description of a debug run: the debugger and editor factory IDs, an IoC container, the
 * document moniker, the initial step, the unit and target types, the document and the SQL text.
 */
using System;

namespace Devart.Shell.Debugger
{
    public interface IDebugContext
    {
        Guid DebuggerId
        {
            get;
        }

        IIocContainer Container
        {
            get;
        }

		Guid EditorFactoryId
		{
			get;
		}

		string DocumentMoniker
		{
			get;
		}

		StepKind InitialStep
		{
			get;
		}

		UnitType UnitType
		{
			get;
		}

		DebugTargetType TargetType
		{
			get;
		}

		IDocument Document
		{
			get;
		}

		string SqlText
		{
			get;
		}
    }
}
