/*
 * Contract through which an app gets an argument list and returns a bool.
 */
using System.Collections.Generic;

namespace Microsoft.Shell
{
	public interface ISingleInstanceApp
	{
		bool SignalExternalCommandLineArgs(IList<string> args);
	}
}
