/*
 * Declares the handler signature for the OnDataDone event, which passes a gcREADZSTATUS from the
 * same namespace.
 */
namespace TalvaRo
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo._ITalvovioReadZEvents_OnDataDoneEventHandler")]
    public delegate void _ITalvovioReadZEvents_OnDataDoneEventHandler(gcREADZSTATUS Status);
}
