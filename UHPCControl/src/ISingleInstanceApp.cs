/*
 * Declares one member: a method taking argument strings and returning a bool.
 */
using System.Collections.Generic;

namespace UHPC_Control
{
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
