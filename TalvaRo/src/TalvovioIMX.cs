/*
 * The multiplexer (IMX8) that an impedance instrument can be paired with: EISDeviceComModel opens
 * it by its section name, switches a channel off through OffMode, and closes it.
 * The GUIDs below are NOT the instrument library's: they were made up fresh when these
 * declarations were written, because no file here names the real ones. Against the real COM
 * server, "new TalvovioIMX()" therefore fails (class not registered) until the library's own GUIDs
 * (and member order) are put in; the caller treats that as a multiplexer it could not open.
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("BE3DA4FF-176C-4264-A3D4-0A907CBE24DF"), TypeLibType(4160)]
    public interface ITalvovioIMX
    {
        [DispId(1610743808)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string Section);

        [DispId(1610743809)]
        void Open();

        [DispId(1610743810)]
        void Close([In] short Safe);

        [DispId(1610743811)]
        void OffMode([In] short Channel);
    }

#if TALVARO_STANDIN
    [ComImport, Guid("BE3DA4FF-176C-4264-A3D4-0A907CBE24DF"), CoClass(typeof(TalvovioIMXStandIn))]
#else
    [ComImport, Guid("BE3DA4FF-176C-4264-A3D4-0A907CBE24DF"), CoClass(typeof(TalvovioIMXClass))]
#endif
    public interface TalvovioIMX : ITalvovioIMX
    {
    }

    [ComImport, Guid("C4E53E75-A081-43D1-92C7-8267DB6E761A"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TalvovioIMXClass : ITalvovioIMX, TalvovioIMX
    {
        [DispId(1610743808)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string Section);

        [DispId(1610743809)]
        public virtual extern void Open();

        [DispId(1610743810)]
        public virtual extern void Close([In] short Safe);

        [DispId(1610743811)]
        public virtual extern void OffMode([In] short Channel);
    }
}
