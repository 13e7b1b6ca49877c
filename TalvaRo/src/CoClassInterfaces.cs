/*
 * The coclass interfaces: one per creatable class, named after the class without its "Class"
 * suffix. Each carries the GUID of the class's default interface and derives from that interface
 * and, where the class raises events, from its _I...Events_Event interface. CoClass names the class
 * that "new" on the interface creates, so "new TalvovioPstat()" creates a TalvovioPstatClass.
 * When the library is built with TalvaRoStandIn=true (constant TALVARO_STANDIN), TalvovioPstat and
 * TalvovioReadZ name the managed stand-ins of stubs/TalvaRoDevice instead (TalvovioIMX likewise,
 * in TalvovioIMX.cs).
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("4E013A33-5DFA-403C-9ABF-A39CE5D4FCF5"), CoClass(typeof(TalvovioAeClass))]
    public interface TalvovioAe : ITalvovioAe
    {
    }

    [ComImport, Guid("0EED3BCB-8D9D-433D-972F-8EE99CD7A2BE"), CoClass(typeof(TalvovioDeviceListClass))]
    public interface TalvovioDeviceList : ITalvovioDeviceList, _ITalvovioDeviceListEvents_Event
    {
    }

    [ComImport, Guid("E157287C-93F5-4B5F-A4CC-8D5F51E9B79C"), CoClass(typeof(TalvovioDiagnosticClass))]
    public interface TalvovioDiagnostic : ITalvovioDiagnostic
    {
    }

    [ComImport, Guid("96FC1359-E472-4B70-B519-0B46FAD3C0F0"), CoClass(typeof(TalvovioDtaqChronoClass))]
    public interface TalvovioDtaqChrono : ITalvovioDtaqChrono, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("41F18FB2-95F8-4638-B357-3103D56E1D3F"), CoClass(typeof(TalvovioDtaqCiivClass))]
    public interface TalvovioDtaqCiiv : ITalvovioDtaqCiiv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("0E842696-2AD1-4F7B-8981-7FC06C2FDBE6"), CoClass(typeof(TalvovioDtaqCiivAeClass))]
    public interface TalvovioDtaqCiivAe : ITalvovioDtaqCiivAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("32A87391-8E52-4528-AA4B-A501B63054E5"), CoClass(typeof(TalvovioDtaqCpivClass))]
    public interface TalvovioDtaqCpiv : ITalvovioDtaqCpiv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("9623C29C-2E90-40B8-8223-4CB7F351C09D"), CoClass(typeof(TalvovioDtaqCpivAeClass))]
    public interface TalvovioDtaqCpivAe : ITalvovioDtaqCpivAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("1F7E3FB3-742C-4459-A2B1-8C934D638353"), CoClass(typeof(TalvovioDtaqEfmClass))]
    public interface TalvovioDtaqEfm : ITalvovioDtaqEfm, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("C6162665-5603-424B-B876-0F820E6F2B81"), CoClass(typeof(TalvovioDtaqEisClass))]
    public interface TalvovioDtaqEis : ITalvovioDtaqEis, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("CFC8D703-550C-40B7-BD12-9CC5F0962116"), CoClass(typeof(TalvovioDtaqEisAeClass))]
    public interface TalvovioDtaqEisAe : ITalvovioDtaqEisAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("2CF63B4B-6446-41C2-84F4-DCB844C208D5"), CoClass(typeof(TalvovioDtaqEsa2Class))]
    public interface TalvovioDtaqEsa2 : ITalvovioDtaqEsa2, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("EF7C1BFF-02BC-48DA-AF06-F56518BFB417"), CoClass(typeof(TalvovioDtaqIvClass))]
    public interface TalvovioDtaqIv : ITalvovioDtaqIv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("A8AE4C12-95E5-45A7-BE50-D72E7043E57E"), CoClass(typeof(TalvovioDtaqIvtClass))]
    public interface TalvovioDtaqIvt : ITalvovioDtaqIvt, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("CFF4E15B-DBB7-430E-9CB1-7F47527B2E13"), CoClass(typeof(TalvovioDtaqIvtAeClass))]
    public interface TalvovioDtaqIvtAe : ITalvovioDtaqIvtAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("A8AFE9AC-851D-42FE-8698-9D23462D3D22"), CoClass(typeof(TalvovioDtaqOcvClass))]
    public interface TalvovioDtaqOcv : ITalvovioDtaqOcv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("A6972B7E-35D3-40DA-9892-A51E2771E970"), CoClass(typeof(TalvovioDtaqOcvAeClass))]
    public interface TalvovioDtaqOcvAe : ITalvovioDtaqOcvAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("B5B07C83-E274-4F2A-A827-D95E9952E51B"), CoClass(typeof(TalvovioDtaqPvClass))]
    public interface TalvovioDtaqPv : ITalvovioDtaqPv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("9C06BE51-0B68-4E51-9518-49F8A2A35755"), CoClass(typeof(TalvovioDtaqPwrClass))]
    public interface TalvovioDtaqPwr : ITalvovioDtaqPwr, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("DB71D3D1-6DE6-432C-946D-8C46594618B3"), CoClass(typeof(TalvovioDtaqPwrAeClass))]
    public interface TalvovioDtaqPwrAe : ITalvovioDtaqPwrAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("AA68F37F-9CB4-4EB1-B23E-EE964AC9CF8D"), CoClass(typeof(TalvovioDtaqRcvClass))]
    public interface TalvovioDtaqRcv : ITalvovioDtaqRcv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("F41B101A-4CEF-4D7F-B39A-85AF386D3262"), CoClass(typeof(TalvovioDtaqRcvAeClass))]
    public interface TalvovioDtaqRcvAe : ITalvovioDtaqRcvAe, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("5FC64222-DF54-4132-9F17-49B77C94CF93"), CoClass(typeof(TalvovioDtaqSqwvClass))]
    public interface TalvovioDtaqSqwv : ITalvovioDtaqSqwv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("689CD0F4-4D2E-4BEA-9FB1-0BBCBF6E1D41"), CoClass(typeof(TalvovioDtaqUnivClass))]
    public interface TalvovioDtaqUniv : ITalvovioDtaqUniv, _ITalvovioDtaqEvents_Event
    {
    }

    [ComImport, Guid("F4FB0845-1054-490A-AD28-152F858156D8"), CoClass(typeof(TalvovioFC350LoadClass))]
    public interface TalvovioFC350Load : ITalvovioFC350Load
    {
    }

    [ComImport, Guid("0B70E778-3610-46AC-9804-14E730A6BBBD"), CoClass(typeof(TalvovioPC5PstatClass))]
    public interface TalvovioPC5Pstat : ITalvovioPC5Pstat, _ITalvovioPstatEvents_Event
    {
    }

    [ComImport, Guid("670B7CCE-3B46-4048-BE0A-572437777C91"), CoClass(typeof(TalvovioPC6PstatClass))]
    public interface TalvovioPC6Pstat : ITalvovioPC6Pstat, _ITalvovioPstatEvents_Event
    {
    }

#if TALVARO_STANDIN
    [ComImport, Guid("D609CF91-3461-41E4-ABE8-E0CB864A26B5"), CoClass(typeof(TalvovioPstatStandIn))]
#else
    [ComImport, Guid("D609CF91-3461-41E4-ABE8-E0CB864A26B5"), CoClass(typeof(TalvovioPstatClass))]
#endif
    public interface TalvovioPstat : ITalvovioPstat, _ITalvovioPstatEvents_Event
    {
    }

    [ComImport, Guid("A4B99FC1-BED5-475E-88D6-A1DF9B1F3E78"), CoClass(typeof(TalvovioQcmClass))]
    public interface TalvovioQcm : ITalvovioQcm, _ITalvovioQcmEvents_Event
    {
    }

#if TALVARO_STANDIN
    [ComImport, Guid("47790267-164B-4BF1-8353-1F5416D02A89"), CoClass(typeof(TalvovioReadZStandIn))]
#else
    [ComImport, Guid("47790267-164B-4BF1-8353-1F5416D02A89"), CoClass(typeof(TalvovioReadZClass))]
#endif
    public interface TalvovioReadZ : ITalvovioReadZ, _ITalvovioReadZEvents_Event
    {
    }

    [ComImport, Guid("001B39CA-5B0A-42C2-9BFF-EAE53283BA08"), CoClass(typeof(TalvovioReadZAeClass))]
    public interface TalvovioReadZAe : ITalvovioReadZAe, _ITalvovioReadZEvents_Event
    {
    }

    [ComImport, Guid("B720E20A-7E1E-4563-B9D0-39136BE748F2"), CoClass(typeof(TalvovioSignalArrayClass))]
    public interface TalvovioSignalArray : ITalvovioSignalArray
    {
    }

    [ComImport, Guid("30DF174B-5B20-4433-A98B-9A195D4A98C6"), CoClass(typeof(TalvovioSignalArray2Class))]
    public interface TalvovioSignalArray2 : ITalvovioSignalArray2
    {
    }

    [ComImport, Guid("DAB47C04-DF55-4391-9574-9D181985DFD2"), CoClass(typeof(TalvovioSignalConstClass))]
    public interface TalvovioSignalConst : ITalvovioSignalConst
    {
    }

    [ComImport, Guid("16B5330D-0BAD-4C34-ADA4-D942A64D6583"), CoClass(typeof(TalvovioSignalDstepClass))]
    public interface TalvovioSignalDstep : ITalvovioSignalDstep
    {
    }

    [ComImport, Guid("70CF56EB-7BC3-465F-80BB-0DC402C740EE"), CoClass(typeof(TalvovioSignalMstepClass))]
    public interface TalvovioSignalMstep : ITalvovioSignalMstep
    {
    }

    [ComImport, Guid("22C2CD75-5CB2-4736-A9E2-DF3E12DC4388"), CoClass(typeof(TalvovioSignalPvClass))]
    public interface TalvovioSignalPv : ITalvovioSignalPv
    {
    }

    [ComImport, Guid("0E7AE82C-0436-4167-9EDE-EFFB8F0A2950"), CoClass(typeof(TalvovioSignalPwrConstClass))]
    public interface TalvovioSignalPwrConst : ITalvovioSignalPwrConst
    {
    }

    [ComImport, Guid("5C0FDD79-713A-49D1-BE41-0BD90B98482F"), CoClass(typeof(TalvovioSignalPwrRampClass))]
    public interface TalvovioSignalPwrRamp : ITalvovioSignalPwrRamp
    {
    }

    [ComImport, Guid("1791F4D6-A0DF-4246-AFF1-AFB428074FA9"), CoClass(typeof(TalvovioSignalPwrStepClass))]
    public interface TalvovioSignalPwrStep : ITalvovioSignalPwrStep
    {
    }

    [ComImport, Guid("4A47F9C5-39CD-4BB6-ADC9-0D8961A15E54"), CoClass(typeof(TalvovioSignalRampClass))]
    public interface TalvovioSignalRamp : ITalvovioSignalRamp
    {
    }

    [ComImport, Guid("68DFB1F2-43CB-41C8-B5E6-AE73554BFA7D"), CoClass(typeof(TalvovioSignalRupdnClass))]
    public interface TalvovioSignalRupdn : ITalvovioSignalRupdn
    {
    }

    [ComImport, Guid("C6D6C5E1-1871-491D-A019-1A61EC7BB363"), CoClass(typeof(TalvovioSignalSqwvClass))]
    public interface TalvovioSignalSqwv : ITalvovioSignalSqwv
    {
    }

    [ComImport, Guid("24E0D554-A2A8-4741-BC27-E58BB3AF1E20"), CoClass(typeof(TalvovioSignalStepClass))]
    public interface TalvovioSignalStep : ITalvovioSignalStep
    {
    }

    [ComImport, Guid("FAB4F573-60AA-40E2-8143-E447FDCA97BC"), CoClass(typeof(TalvovioSignalUnivClass))]
    public interface TalvovioSignalUniv : ITalvovioSignalUniv
    {
    }

    [ComImport, Guid("11051D1F-02BF-4B64-9D01-B5332CE2246F"), CoClass(typeof(TalvovioSignalUpdnClass))]
    public interface TalvovioSignalUpdn : ITalvovioSignalUpdn
    {
    }
}
