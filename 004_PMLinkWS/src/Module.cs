// Module
using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// Gathers native entry points for the MFC application and its ATL strings. Each extern member is
/// bound with MethodImplOptions.Unmanaged and PreserveSig, so results come back raw with no HRESULT
/// translation. SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
/// </summary>
internal class Module
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MSGMAP* GetMessageMap();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe CWinApp* WinAppConstruct(CWinApp* self, sbyte* appName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WinAppDestruct(CWinApp* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WinAppInitInstance(CWinApp* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringDestruct(ATL.CStringT* self);

    /// <summary>
    /// Copy constructor: self must point at uninitialised storage, and the result must later go to
    /// StringDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe ATL.CStringT* StringConstruct(ATL.CStringT* self, ATL.CStringT* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringGetLength(ATL.CSimpleStringT* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringGetText(ATL.CSimpleStringT* self);

    /// <summary>
    /// Writes the two byte runs of the given lengths into self, one after the other, so callers
    /// must pass the lengths themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringConcatenate(ATL.CSimpleStringT* self, sbyte* first, int firstLength, sbyte* second, int secondLength);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* StringGetManager(ATL.CSimpleStringT* self);

    /// <summary>
    /// Builds an empty string that allocates through the given manager, such as the one from
    /// StringGetManager or AfxGetStringManager.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe ATL.CStringT* StringConstruct(ATL.CStringT* self, ATL.IAtlStringMgr* manager);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int TextLength(sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAssign(ATL.CStringT* self, char* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe ATL.CSimpleStringT* SimpleStringConstruct(ATL.CSimpleStringT* self, ATL.IAtlStringMgr* manager);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* pointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ObjectDestruct(void* self);

    /// <summary>
    /// type carries the standard MB_ flags and helpId the context help ID; the return value is the
    /// ID of the button the user pressed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxMessageBox(sbyte* text, uint type, uint helpId);

    /// <summary>
    /// Must follow StringGetBuffer before any other call on the same string; newLength tells it how
    /// many bytes are valid.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringReleaseBuffer(ATL.CSimpleStringT* self, int newLength);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringGetBuffer(ATL.CSimpleStringT* self, int minLength);

    /// <summary>
    /// Copies the value, or defaultValue when the key is missing, into returned, truncating to
    /// size. It returns the number of characters copied without the terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetPrivateProfileStringA(sbyte* section, sbyte* key, sbyte* defaultValue, sbyte* returned, uint size, sbyte* fileName);

    /// <summary>
    /// Returns zero when equal, and a negative or positive value for order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringCompare(ATL.CStringT* self, sbyte* text);

    /// <summary>
    /// Returns the zero-based index of the first match, or -1 when text is absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringFind(ATL.CStringT* self, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringReplace(ATL.CStringT* self, sbyte* oldChar, sbyte newChar);

    /// <summary>
    /// Writes the substring into result and returns it; result then needs its own StringDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringMid(ATL.CStringT* self, ATL.CStringT* result, int first, int count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringGetBuffer(ATL.CSimpleStringT* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe ATL.CStringT* StringConstruct(ATL.CStringT* self, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe ATL.CStringT* StringConstruct(ATL.CStringT* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAppend(ATL.CStringT* self, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAssign(ATL.CStringT* self, ATL.CStringT* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringLeft(ATL.CStringT* self, ATL.CStringT* result, int count);

    /// <summary>
    /// Returns the index of the last occurrence, or -1 if the character is absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringReverseFind(ATL.CStringT* self, sbyte character);

    /// <summary>
    /// A null module reads the running executable's path. If size is too small the path is
    /// truncated, and the return value is the count written.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* module, sbyte* fileName, uint size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// Switches to the given module state while the object lives; the previous state comes back
    /// when it is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    public static extern unsafe AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* self, AFX_MODULE_STATE* state);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeTerminate();

    /// <summary>
    /// Memory from the native allocator must go back through the matching routine: free here,
    /// delete above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* pointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NativeInvoke(void* target, uint flags, void* argument);

    public static unsafe void AppDestruct(CPMLinkSP2003App* app)
    {
        // Reinterprets the pointer as CWinApp*, so the call relies on the app object starting with
        // a CWinApp layout.
        WinAppDestruct((CWinApp*)app);
    }

    public static unsafe int AppInitInstance(CPMLinkSP2003App* app)
    {
        // The base result is discarded; the method returns 1 whatever it reports.
        WinAppInitInstance((CWinApp*)app);
        return 1;
    }

    /// <summary>
    /// Does nothing with obj or dc; a call returns at once.
    /// </summary>
    public static unsafe void DumpObject(CObject* obj, CDumpContext* dc)
    {
    }

    public static unsafe void ValidateObject(CObject* obj)
    {
    }

    /// <summary>
    /// Reads and writes nothing to archive, so a serialised object carries no data from here.
    /// </summary>
    public static unsafe void SerializeObject(CObject* obj, CArchive* archive)
    {
    }
}
