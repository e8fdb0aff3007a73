// Native MFC and ATL types that Module passes by pointer. Their layout belongs to the native
// runtime, so they are declared empty.
internal struct CWinApp { }
internal struct CPMLinkSP2003App { }
internal struct CObject { }
internal struct CDumpContext { }
internal struct CArchive { }
internal struct AFX_MSGMAP { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct HINSTANCE__ { }

namespace ATL
{
	internal struct CStringT { }
	internal struct CSimpleStringT { }
	internal struct IAtlStringMgr { }
}
