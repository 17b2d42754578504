/*
 * Bridges native callers to managed CalKitManager and ReportError objects. ConstructCalKitManager
 * and ConstructReportError allocate a GCHandle for a managed object and write it into the first
 * four bytes of a native wrapper. Every property wrapper passes that wrapper pointer to
 * HandleTarget and casts the result back before it reads or writes a CalKitManager property.
 * Exceptions in those wrappers become a false or 0 result, and any exception that is not an
 * ErrorCondition is queued as a new ErrorCondition on the manager's ErrorReporter.
 * GetCalKitManagerInstance lazily builds one shared wrapper in gpCalKitManager, and the rest of
 * the class declares native imports and fixed-address statics.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Runtime.ConstrainedExecution;
#pragma warning disable CS0169
#pragma warning disable CS0649

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each static field below at one address for the life of the app
	/// domain, so a pointer taken to it stays valid while the garbage collector runs.
	/// </summary>
	[FixedAddressValueType]
	static internal int oq;

	[FixedAddressValueType]
	static internal b.Progress.State ou;

	[FixedAddressValueType]
	static internal bool ow;

	[FixedAddressValueType]
	static internal b.Progress.State oz;

	[FixedAddressValueType]
	static internal int pb;

	[FixedAddressValueType]
	static internal b.Progress.State pe;

	[FixedAddressValueType]
	static internal b.Progress.State ph;

	[FixedAddressValueType]
	static internal uint __exit_list_size_app_domain;

	/// <summary>
	/// The type is a pointer to an unmanaged function pointer that takes no arguments and returns
	/// nothing, so the field can address a run of such pointers.
	/// </summary>
	[FixedAddressValueType]
	static internal unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	static internal unsafe delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	static internal unsafe void* pw;

	[FixedAddressValueType]
	static internal int px;

	/// <summary>
	/// DecodePointer reverses the per-process encoding that EncodePointer applies, so a value is
	/// only meaningful after it has passed through both calls in the same process.
	/// </summary>
	[DllImport("KERNEL32.dll", ExactSpelling = false, EntryPoint = "DecodePointer", PreserveSig = true, SetLastError = false)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// _encoded_null is bound with the Cdecl convention, unlike the two kernel32 imports beside it,
	/// which use the platform default.
	/// </summary>
	[DllImport("MSVCR100.dll", ExactSpelling = false, EntryPoint = "_encoded_null", PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* _encoded_null();

	[DllImport("KERNEL32.dll", ExactSpelling = false, EntryPoint = "EncodePointer", PreserveSig = true, SetLastError = false)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// These entry points are decorated C++ names of the C++ runtime library. Nothing here calls
	/// them; the members that the code does call live in the native runtime stand-in.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "?_Tidy@_Container_base12@std@@QAEXXZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std._Container_base12* bsq(std._Container_base12* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "?HasString@CAtlStringMgr@ATL@@QAE_NAAVIAtlString@2@@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool bsu(ATL.ar* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "?terminate@@YAXXZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bsw(sbyte* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__RTtypeid", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* __RTtypeid(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "?SetManager@?$CStringT@DV?$StrTraitATL@DV?$ChTraitsCRT@D@@@ATL@@@ATL@@QAEXPAVIAtlStringMgr@2@@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.ar* bta(ATL.ar* p0, ATL.IAtlStringMgr* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "?AfxGetStringManager@@YGPAVIAtlStringMgr@ATL@@XZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[DllImport("MSVCR100.dll", EntryPoint = "?Empty@?$CStringT@DV?$StrTraitATL@DV?$ChTraitsCRT@D@@@ATL@@@ATL@@QAEXXZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void btb(ATL.ar* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "?CopyChars@?$CStringT@DV?$StrTraitATL@DV?$ChTraitsCRT@D@@@ATL@@@ATL@@QAEXPBDH@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void btc(ATL.ar* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "?terminate@@YGXP6AXXZ@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bte(sbyte* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxUnregisterExceptionObject", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxQueryExceptionSize", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxDetectRethrow", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxRegisterExceptionObject", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxExceptionFilter", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// The second import named btf overloads this one, and the C# compiler picks between them by
	/// the type of the second argument: std.exception* selects this entry point, while sbyte**
	/// selects the later one.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* btf(std.exception* p0, std.exception* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "_CxxThrowException", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "??8type_info@@QBEHABV0@@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* btg(type_info* p0, __type_info_node* p1);

	/// <summary>
	/// bth shares its native entry point with delete.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "??3@YAXPAX@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bth(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "??1exception@std@@UAE@XZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bti(std.exception* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "??_Eexception@std@@UAEPAXI@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* btf(std.exception* p0, sbyte** p1);

	/// <summary>
	/// There is no DllImport here: MethodImplOptions.Unmanaged marks a method whose body is
	/// unmanaged code, not an export looked up in a named library.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("MSVCR100.dll", EntryPoint = "?AfxIsModuleDll@@YGHXZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AfxIsModuleDll();

	[DllImport("MSVCR100.dll", EntryPoint = "?AfxGetInstanceHandleHelper@@YGPAUHINSTANCE__@@XZ", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("MSVCR100.dll", EntryPoint = "__amsg_exit", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("MSVCR100.dll", EntryPoint = "?Sleep@@YGXK@Z", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("MSVCR100.dll", EntryPoint = "_cexit", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", EntryPoint = "__FrameUnwindFilter", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "_terminate", PreserveSig = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// For example, if o is at address 0x1000, DestroyObject receives 0x1004, so callers must pass
	/// the start of the CMException and not its CMObject part.
	/// </summary>
	static internal unsafe void DestroyException(CMException* o)
	{
		// The CMObject part of a CMException starts 4 bytes past its start, so the pointer is
		// advanced by 4 before the cast. DestroyReportError passes a CMReportError with no offset.
		DestroyObject((CMObject*)((nint)o + 4));
	}

	/// <summary>
	/// Lays out two doubles like a C++ complex value: the real part fills bytes 0 to 7 and the
	/// imaginary part fills bytes 8 to 15, so o must point to at least 16 writable bytes. With 1.5
	/// and -2.0, reading o as a double gives 1.5, and reading o plus 8 gives -2.0.
	/// </summary>
	static internal unsafe std.n* ConstructComplex(std.n* o, double* _Realval, double* _Imagval)
	{
		*(double*)o = *_Realval;
		*(double*)((nint)o + 8) = *_Imagval;
		// Returns the same pointer it was given, so callers can use the result as the constructed
		// object.
		return o;
	}

	/// <summary>
	/// Wraps a managed CalKitManager so that native code can hold it through a CMCalKitManager.
	/// GetCalKitManager gets the managed object back from the same pointer.
	/// </summary>
	static internal unsafe CMCalKitManager* ConstructCalKitManager(CMCalKitManager* p, Agilent.CTD.Calibration.CalKitManager o)
	{
		// GCHandle.Alloc with no type argument creates a normal handle, which keeps the
		// CalKitManager from being collected while the handle exists. Its value is stored as 32
		// bits in the first four bytes of p, the slot that GetCalKitManager and the property
		// wrappers read back.
		IntPtr handle = (IntPtr)GCHandle.Alloc(o);
		*(int*)p = (int)handle;
		return p;
	}

	static internal unsafe Agilent.CTD.Calibration.CalKitManager GetCalKitManager(CMCalKitManager* o)
	{
		// The cast throws InvalidCastException if the handle's target is not a CalKitManager, and
		// this method does not catch it.
		return (Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o);
	}

	/// <summary>
	/// Same wrapping as ConstructCalKitManager, for a ReportError held through a CMReportError.
	/// </summary>
	static internal unsafe CMReportError* ConstructReportError(CMReportError* p, Agilent.CTD.Calibration.ReportError o)
	{
		// The handle goes into the same first four-byte slot that GetReportError and
		// SetErrorReporter later hand to HandleTarget.
		IntPtr handle = (IntPtr)GCHandle.Alloc(o);
		*(int*)p = (int)handle;
		return p;
	}

	static internal unsafe Agilent.CTD.Calibration.ReportError GetReportError(CMReportError* o)
	{
		return (Agilent.CTD.Calibration.ReportError)HandleTarget((at*)o);
	}

	/// <summary>
	/// This overload never reads o, so any pointer, including null, is accepted and nothing
	/// happens.
	/// </summary>
	static internal unsafe void Destroy(std.x* o)
	{
	}

	static internal unsafe void Destroy(std.z* o)
	{
	}

	static internal unsafe void Destroy(std.ab* o)
	{
		// The pointer is reinterpreted as std.ac* with no offset, so both layouts must begin at
		// the same address.
		ru((std.ac*)o);
	}

	/// <summary>
	/// Unlike DestroyException, the CMObject part starts at offset 0, so no adjustment is made.
	/// </summary>
	static internal unsafe void DestroyReportError(CMReportError* o)
	{
		DestroyObject((CMObject*)o);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	static internal unsafe bool SetErrorReporter(CMCalKitManager* o, CMReportError* errorReporter)
	{
		// The reporter is resolved before the manager, so if that lookup or its cast throws, the
		// manager keeps its current ErrorReporter.
		try
		{
			Agilent.CTD.Calibration.ReportError errorReporter2 = (Agilent.CTD.Calibration.ReportError)HandleTarget((at*)errorReporter);
			((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter = errorReporter2;
			return true;
		}
		catch (Exception ex)
		{
			// An exception whose type is ErrorCondition or derives from it is dropped without
			// being queued. Any other exception is wrapped as a new ErrorCondition with severity
			// Error, the property path as its source, and the message prefixed, so "Bad value"
			// becomes "Unexpected error: Bad value". The condition is then queued on the manager's
			// current ErrorReporter.
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.ErrorReporter.set"));
			}
		}
		// Reached only after a caught exception, so false always means the reporter was not
		// replaced.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	static internal unsafe bool GetErrorsReportShorthandConnectorGenders(CMCalKitManager* o)
	{
		try
		{
			// On success the option's own value is returned, so a false here means the option is
			// off.
			return ((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorsReportShorthandConnectorGenders;
		}
		catch (Exception ex)
		{
			// The source string names the getter, so conditions queued from this read can be told
			// apart from those queued by the matching setter.
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.ErrorsReportShorthandConnectorGenders.get"));
			}
		}
		// This false is returned after any caught exception, so a native caller cannot tell a
		// failed read from an option that is off.
		return false;
	}

	/// <summary>
	/// Returns true only after the setter completes. Failures are queued as in SetErrorReporter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	static internal unsafe bool SetErrorsReportShorthandConnectorGenders(CMCalKitManager* o, [MarshalAs(UnmanagedType.U1)] bool state)
	{
		try
		{
			((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorsReportShorthandConnectorGenders = state;
			// True is returned only after the setter has run without throwing.
			return true;
		}
		catch (Exception ex)
		{
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.ErrorsReportShorthandConnectorGenders.set"));
			}
		}
		// False means the setter threw, whether or not the exception was queued.
		return false;
	}

	/// <summary>
	/// As with GetErrorsReportShorthandConnectorGenders, a return of false covers both a false
	/// option and a failed read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	static internal unsafe bool GetAllowXMLSaveOfECalKits(CMCalKitManager* o)
	{
		try
		{
			// The getter's result goes straight back to the native caller, with no conversion
			// beyond the one-byte bool marshalling declared on the method.
			return ((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).AllowXMLSaveOfECalKits;
		}
		catch (Exception ex)
		{
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.AllowXMLSaveOfECalKits.get"));
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true only after the setter completes. Failures are queued as in SetErrorReporter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	static internal unsafe bool SetAllowXMLSaveOfECalKits(CMCalKitManager* o, [MarshalAs(UnmanagedType.U1)] bool state)
	{
		// The setter runs inside the try, so an exception it throws is handled by the shared
		// ErrorCondition filter below.
		try
		{
			((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).AllowXMLSaveOfECalKits = state;
			return true;
		}
		catch (Exception ex)
		{
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.AllowXMLSaveOfECalKits.set"));
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the shared wrapper on the first successful call and returns the cached pointer after
	/// that. CalKitManager.Instance is read only while the wrapper is being built.
	/// </summary>
	static internal unsafe CMCalKitManager* GetCalKitManagerInstance()
	{
		try
		{
			if (gpCalKitManager == null)
			{
				// Allocates exactly 4 bytes, the one handle slot that ConstructCalKitManager
				// writes.
				CMCalKitManager* ptr = (CMCalKitManager*)@new(4u);
				// ptr2 stays unassigned until one of the branches below sets it, so
				// gpCalKitManager is only ever given a fully built wrapper or null.
				CMCalKitManager* ptr2;
				bool flag = false;
				// The flag is set only once the wrapper is fully built. If CalKitManager.Instance
				// or ConstructCalKitManager throws, the finally block frees the raw allocation so
				// it does not leak, and the exception reaches the outer catch.
				try
				{
					if (ptr != null)
					{
						CMCalKitManager* o = ptr;
						Agilent.CTD.Calibration.CalKitManager instance = Agilent.CTD.Calibration.CalKitManager.Instance;
						ptr2 = ConstructCalKitManager(o, instance);
					}
					else
					{
						// If the allocation returns null, no wrapper is built and gpCalKitManager
						// is set to null below, so the next call tries again.
						ptr2 = null;
					}
					flag = true;
				}
				finally
				{
					if (!flag)
					{
						// ptr is non-null whenever the flag is false, because the null branch
						// cannot throw before the flag is set.
						delete((void*)ptr);
					}
				}
				// This assignment is skipped when an exception leaves the try block, so a failed
				// build leaves gpCalKitManager as it was.
				gpCalKitManager = ptr2;
			}
			return gpCalKitManager;
		}
		catch (Exception)
		{
		}
		// Every exception is swallowed here without being queued, because no manager may exist yet
		// to queue it on. The caller receives null and can call again.
		return null;
	}

	static internal unsafe void Destroy(std.ag* o)
	{
	}

	static internal unsafe int GetMaximumIDNumberForStandards(CMCalKitManager* o)
	{
		try
		{
			// The count is passed through unchanged from the CalKitManager property.
			return ((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).MaximumIDNumberForStandards;
		}
		catch (Exception ex)
		{
			// Failures are filtered and queued exactly as in SetErrorReporter, with the getter's
			// property path as the source.
			if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
			{
				((Agilent.CTD.Calibration.CalKitManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "CalKitManager.MaximumIDNumberForStandards.get"));
			}
		}
		// Zero is returned after any caught exception, so a native caller cannot tell a failure
		// apart from a real maximum of 0.
		return 0;
	}
}
