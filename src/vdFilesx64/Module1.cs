/*
 * Static helpers that connect native drawing-library structures with managed VectorDraw objects.
 * Several native structs keep a GCHandle in their first 64-bit slot. An Alloc helper creates it
 * with a null target, a Set helper points it at a managed object, a Get helper casts the target
 * back, and a Free helper releases it and zeroes the slot, so calls must run in that order and
 * Free must run once per handle. Color helpers turn packed 32-bit entity colors and DGN color
 * numbers into vdColor objects. Angle helpers share FixAngle, which wraps radians into [0, 2π] and
 * snaps values near a quarter turn; the remaining methods size raw buffers or forward release and
 * destruction to shared routines.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	internal unsafe static void DrawRasterImage(OdGiWorldGeometryDumper* e, OdGiImageBGRA32* img, OdGePoint3d* origin, OdGeVector3d* uVec, OdGeVector3d* vVec, OdGiRasterImage.TransparencyMode trpMode)
	{
	}

	internal unsafe static ushort GetSubEntityColorIndex(OdGiSubEntityTraitsDumper* e)
	{
		return 0;
	}

	internal unsafe static OdDbStub* GetSubEntityLayerId(OdGiSubEntityTraitsDumper* e)
	{
		return null;
	}

	internal unsafe static OdDbStub* GetSubEntityLinetypeId(OdGiSubEntityTraitsDumper* e)
	{
		return null;
	}

	internal unsafe static void SetSubEntitySelectionMarker(OdGiSubEntityTraitsDumper* e, long selectionMarker)
	{
	}

	internal unsafe static OdGiFillType GetSubEntityFillType(OdGiSubEntityTraitsDumper* e)
	{
		return default(OdGiFillType);
	}

	internal unsafe static OdDb.LineWeight GetSubEntityLineWeight(OdGiSubEntityTraitsDumper* e)
	{
		return OdDb.LineWeight.kLnWt000;
	}

	internal unsafe static double GetSubEntityLinetypeScale(OdGiSubEntityTraitsDumper* e)
	{
		return 0.0;
	}

	internal unsafe static double GetSubEntityPlotTransparency(OdGiSubEntityTraitsDumper* e)
	{
		return 0.0;
	}

	internal unsafe static void SetSubEntityPlotStyleName(OdGiSubEntityTraitsDumper* e, OdDb.PlotStyleNameType plotStyleNameType, OdDbStub* plotStyleNameId)
	{
	}

	internal unsafe static OdDb.PlotStyleNameType GetSubEntityPlotStyleNameType(OdGiSubEntityTraitsDumper* e)
	{
		return OdDb.PlotStyleNameType.kPlotStyleNameByLayer;
	}

	internal unsafe static OdDbStub* GetSubEntityPlotStyleNameId(OdGiSubEntityTraitsDumper* e)
	{
		return null;
	}

	internal unsafe static void SetSubEntityMaterialId(OdGiSubEntityTraitsDumper* e, OdDbStub* materialId)
	{
	}

	internal unsafe static OdDbStub* GetSubEntityMaterialId(OdGiSubEntityTraitsDumper* e)
	{
		return null;
	}

	internal unsafe static void SetSubEntityMapper(OdGiSubEntityTraitsDumper* e, OdGiMapper* pMapper)
	{
	}

	internal unsafe static OdGiMapper* GetSubEntityMapper(OdGiSubEntityTraitsDumper* e)
	{
		return null;
	}

	internal unsafe static void delete(void *A_0, void *A_1, f.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void ResetNonCopyable(OdNonCopyable* e)
	{
	}

	internal unsafe static void SetColorRgb(uint* pRGBM, byte red, byte green, byte blue)
	{
		// The method is written first. The packing below keeps the top byte of the current value
		// and puts red in bits 16–23, green in bits 8–15 and blue in the low byte. Example: red 1,
		// green 2, blue 3 give low 24 bits of 66051 (1·65536 + 2·256 + 3).
		Module1.SetColorMethod(pRGBM, OdCmEntityColor.ColorMethod.kByColor);
		*(int*)pRGBM = ((red << 8 | green) << 8 | (*(int*)pRGBM & -16776961)) & -256 | blue;
	}

	internal unsafe static void ReleaseRxSystemServices(RxSystemServicesImpl* e)
	{
		// Release helpers of this shape cast the object to its OdRxObject base and pass it to
		// ReleaseRxObject, the shared release path used by many methods below.
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseImageResource(TD_DWF_EXPORT.ImageResource* e)
	{
		// The resource is handed to DestroyString as if its first member were an OdString.
		Module1.DestroyString((OdString*)e);
	}

	internal unsafe static void ReleaseValidatorPE(OdDbPlotSettingsValidatorPE* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal static void InitDefaultDatabase()
	{
		Module1.byq = Module1.dmd;
	}

	internal unsafe static void SetDbProgressMeter(MyDbHostAppServices* e, OdDbHostAppProgressMeter* pProgressMeter)
	{
	}

	internal unsafe static void SetDgProgressMeter(MyDgHostAppServices* e, OdDbHostAppProgressMeter* pProgressMeter)
	{
	}

	internal unsafe static void ReleaseDbHostServices(OdDbBaseHostAppServices* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal static void OutputDebugvdFigure(VectorDraw.Professional.vdPrimaries.vdFigure figure)
	{
	}

	internal unsafe static void OutputDebugDwgError(OdError* e, OdString* Comment)
	{
	}

	internal unsafe static void ForwardDbHostServices(ss* e)
	{
		// Destruction is forwarded to DestroyDbHostServices, with the pointer reinterpreted as
		// MyDbHostAppServices; ForwardDgHostServices does the same for the DGN services type.
		Module1.DestroyDbHostServices((MyDbHostAppServices*)e);
	}

	internal unsafe static void ForwardDgHostServices(st* e)
	{
		Module1.DestroyDgHostServices((MyDgHostAppServices*)e);
	}

	internal unsafe static void SetStepProgressMeter(OdExStepHostAppServices2* e, OdDbHostAppProgressMeter* pProgressMeter)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckTtfDescriptor(OdExStepHostAppServices2* e, OdTtfDescriptor* description, OdString* filename)
	{
		return false;
	}

	internal unsafe static void ReleaseDaiHostServices(OdDAIHostAppServicesBase* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseStdBuffer(SpanUnit* e)
	{
		// The buffer is viewed as the list type that ForwardTdBuffer expects, so its cleanup runs
		// through TidyStdList.
		Module1.ForwardTdBuffer((std.td*)e);
	}

	internal unsafe static void ForwardPlotValidator(sx* e)
	{
		Module1.DestroyPlotValidatorPE((OdPlotSettingsValidatorPEImpl2*)e);
	}

	internal unsafe static void ResetSyA(sy* e)
	{
	}

	internal unsafe static void ResetSyB(sy* e)
	{
	}

	internal unsafe static void ResetStA(st* e)
	{
	}

	internal unsafe static void ResetStB(st* e)
	{
	}

	internal unsafe static void ResetSsA(ss* e)
	{
	}

	internal unsafe static void ResetSsB(ss* e)
	{
	}

	internal unsafe static void ResetSxA(sx* e)
	{
	}

	internal unsafe static void ResetSxB(sx* e)
	{
	}

	internal unsafe static void ResetSwA(sw* e)
	{
	}

	internal unsafe static void ResetSwB(sw* e)
	{
	}

	internal unsafe static void ForwardTcBuffer(std.tc* e)
	{
		// The same pointer is passed as two differently typed views of one object, which is the
		// pair of arguments TidyStdList takes.
		Module1.TidyStdList((std.tt*)e, (std.tu*)e);
	}

	internal unsafe static void ForwardTdBuffer(std.td* e)
	{
		Module1.TidyStdList((std.tv*)e, (std.tw*)e);
	}

	internal unsafe static void DisposeContainerProxy(std.cs* e)
	{
		// Iterators are detached before the proxy is freed because they refer to it; freeing first
		// would leave them pointing into released memory.
		Module1.DetachIterators(e);
		// The proxy pointer lives in the first 64-bit slot. It is read, the slot is cleared, and
		// the 16-byte block is returned with a sized delete.
		std._Container_proxy* proxy = (std._Container_proxy*)(*(long*)e);
		*(long*)e = 0L;
		Module1.delete(proxy, 16UL);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static MTextHandle* SetMTextHandleTarget(MTextHandle* e, VectorDraw.Professional.vdFigures.vdMText t)
	{
		// The first 64-bit slot holds the GCHandle made by AllocMTextHandle. Once FreeMTextHandle
		// has zeroed it, converting the zero value to a GCHandle throws InvalidOperationException.
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		// Setting Target reuses the existing handle, so no new handle is created that would need
		// freeing.
		gCHandle.Target = t;
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeMTextHandle(MTextHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		// The handle is freed and the slot zeroed, so a later Get or Set throws instead of using a
		// released handle value.
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static MTextHandle* AllocMTextHandle(MTextHandle* e)
	{
		// GCHandle.Alloc with one argument makes a Normal handle, which keeps its target from
		// being collected but does not pin it. The target stays null until a Set helper assigns
		// one.
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeCuHandle(cu* e)
	{
		// Uses the same free-and-zero pattern as FreeMTextHandle, on this struct's first slot.
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static cu* AllocCuHandle(cu* e)
	{
		// Uses the same null-target allocation as AllocMTextHandle; the pattern repeats for each
		// handle-holding struct below.
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static SelectionHandle* SetSelectionHandleTarget(SelectionHandle* e, VectorDraw.Professional.vdCollections.vdSelection t)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Target = t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSelectionHandle(SelectionHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static SelectionHandle* AllocSelectionHandle(SelectionHandle* e)
	{
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeCwHandle(cw* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static cw* AllocCwHandle(cw* e)
	{
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GlobalsHandle* SetGlobalsHandleTarget(GlobalsHandle* e, VectorDraw.Geometry.GlobalsInterRop t)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Target = t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeGlobalsHandle(GlobalsHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static GlobalsHandle* AllocGlobalsHandle(GlobalsHandle* e)
	{
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeCyHandle(cy* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static cy* AllocCyHandle(cy* e)
	{
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[SecuritySafeCritical]
	internal unsafe static VectorDraw.Professional.vdObjects.vdDocument GetDocumentFromHandle(DocumentHandle* e)
	{
		// The cast throws InvalidCastException if the handle targets another type. It yields null
		// while the target is still the null set by AllocDocumentHandle.
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		return (VectorDraw.Professional.vdObjects.vdDocument)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static DocumentHandle* SetDocumentHandleTarget(DocumentHandle* e, VectorDraw.Professional.vdObjects.vdDocument t)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Target = t;
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDocumentHandle(DocumentHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[SpecialName]
	internal unsafe static DocumentHandle* CopyDocumentHandle(DocumentHandle* e, DocumentHandle* r)
	{
		// The source handle is only read. A second, independent Normal handle to the same document
		// is written into e's slot, overwriting its previous value, so each of the two slots has
		// to be freed separately.
		IntPtr intPtrPtr = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static DocumentHandle* AllocDocumentHandle(DocumentHandle* e)
	{
		IntPtr gCHandleAlloc = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)gCHandleAlloc.ToPointer();
		return e;
	}

	internal unsafe static void ReleaseSmBuffer(sm* e)
	{
		// The value in the first slot is an address 16 bytes into its block, so ReleaseArrayBuffer
		// receives the address 16 bytes earlier.
		Module1.ReleaseArrayBuffer(*(long*)e - 16L);
	}

	internal unsafe static ci* AssignCi(ci* e, ci* pObject)
	{
		// Passes the raw 64-bit value at the start of pObject to AssignChHandle together with e.
		// AssignHb, AssignIa, AssignIg and AssignCo use the same route.
		Module1.AssignChHandle(e, *(long*)pObject);
		return e;
	}

	internal unsafe static ri* AssignRi(ri* e, ri* otherArray)
	{
		// Takes the destination's begin and the source's const range. AssignRiElements receives
		// them with end before start, in that routine's parameter order.
		OdRxObjectPtr* array = Module1.GetRiBegin(e);
		OdRxObjectPtr* start = Module1.GetRiConstBegin(otherArray);
		OdRxObjectPtr* end = Module1.GetRiConstEnd(otherArray);
		Module1.AssignRiElements(e, array, end, start);
		return e;
	}

	internal unsafe static void FreeRawMemory(void *p)
	{
		Module1.odrxFree(p);
	}

	internal unsafe static std._Container_proxy* AllocContainerProxy(std.ja* e, ulong _Count)
	{
		// Guards the multiplication below. A count above 2^60 − 1 would overflow 64 bits when
		// scaled by 16 bytes, so ThrowLengthError is raised instead.
		if (_Count > 1152921504606846975UL)
		{
			Module1.ThrowLengthError();
		}
		ulong num = _Count * 16UL;
		// A size of zero yields null without allocating. Sizes of 4096 bytes or more go to
		// AllocateBig and smaller ones to OperatorNew. Example: 300 proxies need 4800 bytes and
		// take the AllocateBig path.
		return (std._Container_proxy*)(num == 0UL ? null : (num >= 4096UL ? Module1.AllocateBig(num) : Module1.OperatorNew(num)));
	}

	internal unsafe static void delete(void *A_0, void *A_1, h.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void FreeBstrWrapper(_bstr_t* e)
	{
		ulong num = (ulong)(*(long*)e);
		// A zero slot means nothing is held. After a release the slot is zeroed, so a second call
		// does nothing.
		if (num != 0UL)
		{
			Module1.ReleaseBstrData(num);
			*(long*)e = 0L;
		}
	}

	internal unsafe static void FreeRawMemoryAlt(void *p)
	{
		Module1.odrxFree(p);
	}

	internal unsafe static void ReleaseFlatMemStream(OdFlatMemStream* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseUm(um* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseUn(un* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseStreamBuf(OdStreamBuf* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static double getEllipseSpecialAngle(SaveDrawingContext* context, double sa, double majorlen, double minorlen)
	{
		// The context pointer is read as a GlobalsHandle, so its first slot must hold a live
		// handle to a GlobalsInterRop.
		VectorDraw.Geometry.GlobalsInterRop globalsInterRop = Module1.GetGlobalsFromHandle((GlobalsHandle*)context);
		// Wraps the start angle into [0, 2π] with near-axis values snapped, which keeps the
		// comparison with π below stable.
		sa = Module1.FixAngle(sa, 1E-06);
		var gePoint3d = globalsInterRop.getEllipsePointOnAngle(sa, majorlen, minorlen);
		// num becomes the height at the ellipse point's x on a circle of radius majorlen,
		// sqrt(majorlen² − x²). It stays 0 when x equals majorlen within 1e-7, so the result is
		// the angle of that circle point.
		double num = 0.0;
		if (!Module1.AreEqual(majorlen, gePoint3d.x, 1E-07))
		{
			num = Math.Sqrt(majorlen * majorlen - gePoint3d.x * gePoint3d.x);
		}
		// Angles past π lie below the axis, so the circle height is negated.
		if (sa > 3.1415926535898)
		{
			num *= -1.0;
		}
		// A point on the vertical axis returns exactly π/2 or 3π/2. A zero height returns exactly
		// 0 or π, depending on the sign of x, instead of an Atan2 result with rounding error.
		if (Module1.AreEqual(gePoint3d.x, 0.0, 1E-08))
		{
			if (num > 0.0)
			{
				return 1.5707963267948;
			}
			return 4.7123889803844;
		}
		else if (Module1.AreEqual(num, 0.0, 1E-08))
		{
			if (gePoint3d.x > 0.0)
			{
				return 0.0;
			}
			return 3.1415926535898;
		}
		// Example: with majorlen 2 and an ellipse point at x = 1 above the axis, num = √3 and the
		// result is Atan2(√3, 1) = π/3. Atan2 returns values in (−π, π], so points below the axis
		// give negative results.
		return Math.Atan2(num, gePoint3d.x);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsvdCurveHatchFillImage(VectorDraw.Professional.vdFigures.vdCurve curve)
	{
		VectorDraw.Professional.vdObjects.IvdHatchFigure ivdHatchFigure = curve as VectorDraw.Professional.vdObjects.IvdHatchFigure;
		// True only when the curve implements IvdHatchFigure, has hatch properties and fills with
		// an image. Any null along the way yields false.
		return ivdHatchFigure != null && ivdHatchFigure.HatchProperties != null && ivdHatchFigure.HatchProperties.FillMode == VectorDraw.Professional.Constants.VdConstFill.VdFillModeImage;
	}

	internal unsafe static OdRxClass* GetOle2FrameClass()
	{
		// Both class getters return the same stored descriptor, whether or not an instance is
		// given.
		return Module1.Ole2FrameDesc;
	}

	internal unsafe static OdRxClass* GetOle2FrameClassAlt(VdDbOle2Frame* e)
	{
		return Module1.Ole2FrameDesc;
	}

	internal unsafe static OdRxObject* GetOle2FrameProtocol(VdDbOle2Frame* e, OdRxClass* protocolClass)
	{
		return Module1.QueryOle2FrameProtocol(e, protocolClass);
	}

	internal unsafe static void CloseOle2Frame(OdDbOle2Frame* e)
	{
		// The frame is destroyed through its OdDbObject base.
		Module1.DestroyDbObject((OdDbObject*)e);
	}

	internal unsafe static OdResult DwgInOle2Frame(VdDbOle2Frame* e, OdDbDwgFiler* pFiler)
	{
		// DWG and DXF reading are forwarded to the base OdDbOle2Frame routines, with the frame
		// reinterpreted as that type.
		return Module1.DwgInOdDbOle2Frame((OdDbOle2Frame*)e, pFiler);
	}

	internal unsafe static OdResult DxfInOle2Frame(VdDbOle2Frame* e, OdDbDxfFiler* pFiler)
	{
		return Module1.DxfInOdDbOle2Frame((OdDbOle2Frame*)e, pFiler);
	}

	internal unsafe static void ReleaseUo(uo* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ForwardUtBuffer(UpdatePlan* e)
	{
		// Reaches TidyStdList through ForwardVaBuffer, which views the same object as a list.
		Module1.ForwardVaBuffer((std.ut*)e);
	}

	internal unsafe static void ReleaseGePlane(OdGePlane* e)
	{
		Module1.DestroyGeEntity3d((OdGeEntity3d*)e);
	}

	internal unsafe static void ForwardVaBuffer(std.ut* e)
	{
		Module1.TidyStdList((std.va*)e, (std.vb*)e);
	}

	[SecuritySafeCritical]
	internal unsafe static VectorDraw.Professional.vdFigures.vdMText GetMTextFromHandle(MTextHandle* e)
	{
		// The cast throws InvalidCastException if the handle targets another type; a null target
		// returns null.
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		return (VectorDraw.Professional.vdFigures.vdMText)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VectorDraw.Professional.vdCollections.vdSelection GetSelectionFromHandle(SelectionHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		return (VectorDraw.Professional.vdCollections.vdSelection)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VectorDraw.Professional.vdCollections.vdSelection GetSelectionFromHandleAlt(SelectionHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		return (VectorDraw.Professional.vdCollections.vdSelection)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VectorDraw.Geometry.GlobalsInterRop GetGlobalsFromHandle(GlobalsHandle* e)
	{
		IntPtr intPtrPtr = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)intPtrPtr;
		return (VectorDraw.Geometry.GlobalsInterRop)gCHandle.Target;
	}

	internal unsafe static void FreeUvBuffer(uv* e)
	{
		// Uses the same 16-byte header offset as ReleaseSmBuffer.
		Module1.ReleaseArrayBuffer(*(long*)e - 16L);
	}

	internal unsafe static hb* AssignHb(hb* e, hb* pObject)
	{
		Module1.AssignChHandle(e, *(long*)pObject);
		return e;
	}

	internal unsafe static ia* AssignIa(ia* e, ia* pObject)
	{
		Module1.AssignChHandle(e, *(long*)pObject);
		return e;
	}

	internal unsafe static ig* AssignIg(ig* e, ig* pObject)
	{
		Module1.AssignChHandle(e, *(long*)pObject);
		return e;
	}

	internal unsafe static co* AssignCo(co* e, co* pObject)
	{
		Module1.AssignChHandle(e, *(long*)pObject);
		return e;
	}

	internal unsafe static std.ve* InitStdVeNode(std.ve* e, std.uz* _Pnode, std.va* _Plist)
	{
		*(long*)e = (long)_Pnode;
		return e;
	}

	internal unsafe static void ResetStdVi(std.vi* e)
	{
		Module1.TidyStdRt((std.vj*)e);
	}

	/// <summary>
	/// Stores the head node returned by BuyStdHeadNode in the first slot.
	/// </summary>
	internal unsafe static void InitStdUt(std.ut* e)
	{
		*(long*)e = (long)Module1.BuyStdHeadNode((std.vb*)e);
	}

	internal unsafe static void ResetStdVk(std.vk* e)
	{
		Module1.TidyStdRt((std.vj*)e);
	}

	internal unsafe static ulong GetStdUtMaxSize(std.ut* e)
	{
		// Reports the shared limit MaxStdNodeCount, which AllocStdUzArray also checks.
		return Module1.MaxStdNodeCount;
	}

	internal unsafe static std.uz* AllocStdUzArray(std.vb* e, ulong _Count)
	{
		// Each node takes 40 bytes. The count is checked against MaxStdNodeCount before scaling,
		// and the same zero/4096-byte split picks null, AllocateBig or OperatorNew. Example: 100
		// nodes need 4000 bytes and go to OperatorNew.
		if (_Count > Module1.MaxStdNodeCount)
		{
			Module1.ThrowLengthError();
		}
		ulong num = _Count * 40UL;
		return (std.uz*)(num == 0UL ? null : (num >= 4096UL ? Module1.AllocateBig(num) : Module1.OperatorNew(num)));
	}

	internal unsafe static VectorDraw.Professional.vdObjects.vdColor CreateColor(ICreateObject* context, OdCmColor* color)
	{
		VectorDraw.Professional.vdObjects.vdColor vdColor = new VectorDraw.Professional.vdObjects.vdColor();
		// The context pointer is not used; all state comes from the color.
		Module1.SetColorProperties(vdColor, color);
		return vdColor;
	}

	internal unsafe static void SetColorProperties(VectorDraw.Professional.vdObjects.vdColor vdColor, OdCmColor* color)
	{
		// The first 32 bits of the color are read as one word. The top byte holds the color method
		// and the lower bytes hold the value.
		uint num = *(uint*)color;
		// Example: a word with method kByColor and low 24 bits of 66051 sets TrueColor to 66051. A
		// method not listed leaves the new vdColor at its defaults.
		OdCmEntityColor.ColorMethod colorMethod = (OdCmEntityColor.ColorMethod)(num >> 24);
		if (colorMethod == OdCmEntityColor.ColorMethod.kByLayer)
		{
			vdColor.ByLayer = true;
		}
		else if (colorMethod == OdCmEntityColor.ColorMethod.kByBlock)
		{
			vdColor.ByBlock = true;
		}
		else if (colorMethod == OdCmEntityColor.ColorMethod.kForeground)
		{
			vdColor.IsForGround = true;
		}
		else if (colorMethod == OdCmEntityColor.ColorMethod.kByColor)
		{
			vdColor.TrueColor = (int)(num & 16777215U);
		}
		else if (colorMethod == OdCmEntityColor.ColorMethod.kByACI)
		{
			// For ACI colors only the low byte is kept as the index.
			vdColor.ColorIndex = (byte)num;
		}
	}

	internal unsafe static VectorDraw.Geometry.gPoint CreatePoint(ICreateObject* context, double x, double y, double z)
	{
		// A null context is rejected even though no member of it is used to build the point.
		if (context == null)
		{
			throw new Exception("Document object is null.");
		}
		VectorDraw.Geometry.gPoint point = new VectorDraw.Geometry.gPoint();
		point.SetValue(x, y, z);
		return point;
	}

	/// <summary>
	/// Example: from (1, 1) at angle π/2 with distance 2 the result is about (1, 3); cosine
	/// rounding leaves a tiny x offset.
	/// </summary>
	internal unsafe static void Polar(double x, double y, double ang, double dst, double* ox, double* oy)
	{
		*ox = Math.Cos(ang) * dst + x;
		*oy = Math.Sin(ang) * dst + y;
	}

	internal static double GetAngle(double x1, double y1, double x2, double y2)
	{
		// Points that coincide within 1e-8 on both axes return 0. Otherwise the Atan2 result in
		// (−π, π] is wrapped into [0, 2π] by FixAngle. Example: from (0,0) to (0,−1) Atan2 gives
		// −π/2, which FixAngle turns into 3π/2.
		double num = x2 - x1;
		if (Math.Abs(num - 0.0) <= 1E-08 && Math.Abs(y2 - y1 - 0.0) <= 1E-08)
		{
			return 0.0;
		}
		return Module1.FixAngle(Math.Atan2(y2 - y1, num), 1E-06);
	}

	internal static double IncludedAngle(double x1, double y1, double x2, double y2, double x3, double y3)
	{
		// Gives the counterclockwise turn from ray 2→1 to ray 2→3. Example: p1 (1,0), p2 (0,0), p3
		// (0,1) give π/2 − 0 = π/2; swapping p1 and p3 gives −π/2, which becomes 3π/2.
		double num = Module1.GetAngle(x2, y2, x3, y3) - Module1.GetAngle(x2, y2, x1, y1);
		// Non-positive or near-zero differences get a full turn added, so the result is positive
		// and identical directions give about 2π, not 0.
		if (num <= 0.0 || Math.Abs(num - 0.0) <= 1E-06)
		{
			num += 6.2831853071796;
		}
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreEqualAngle(double ang1, double ang2, double equality)
	{
		// Both differences are tried because FixAngle maps values near a full turn to 2π, not 0.
		// Example: ang1 = 2π − 1e-7, ang2 = 0, equality 1e-6: the first difference becomes 2π and
		// fails, but the second, −2π + 1e-7, wraps to 1e-7 and matches.
		return Math.Abs(Module1.FixAngle(ang1 - ang2, equality) - 0.0) <= equality || Math.Abs(Module1.FixAngle(ang2 - ang1, equality) - 0.0) <= equality;
	}

	internal static double FixAngle(double inangle, double equality)
	{
		// Values within tolerance of 2π return 2π before the modulo step, which would otherwise
		// turn 2π into 0.
		if (Math.Abs(inangle - 6.2831853071796) <= equality)
		{
			return 6.2831853071796;
		}
		// C# % keeps the sign of the dividend, so negative inputs stay negative here and are
		// lifted by one turn below. Example: −1 becomes 2π − 1 ≈ 5.2832.
		double num = inangle % 6.2831853071796;
		if (num > equality + 6.2831853071796)
		{
			num -= 6.2831853071796;
		}
		if (num + equality < 0.0)
		{
			num += 6.2831853071796;
		}
		// Results within tolerance of 0, π/2, π, 3π/2 or 2π snap to that value; others return
		// unchanged. Example: 7.0 gives 7.0 − 2π ≈ 0.7168.
		if (Math.Abs(num - 0.0) <= equality)
		{
			return 0.0;
		}
		if (Math.Abs(num - 1.5707963267948) <= equality)
		{
			return 1.5707963267948;
		}
		if (Math.Abs(num - 3.1415926535898) <= equality)
		{
			return 3.1415926535898;
		}
		if (Math.Abs(num - 4.7123889803844) <= equality)
		{
			return 4.7123889803844;
		}
		if (Math.Abs(num - 6.2831853071796) <= equality)
		{
			return 6.2831853071796;
		}
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreEqual(double val1, double val2, double eq)
	{
		// The tolerance is inclusive: a difference exactly equal to eq counts as equal.
		return Math.Abs(val1 - val2) <= eq;
	}

	internal unsafe static VectorDraw.Professional.vdObjects.vdColor Dgn_CreateColor(OdDgDatabase* pDb, ICreateObject* context, uint color, [MarshalAs(UnmanagedType.U1)] bool isLayer)
	{
		if (context == null)
		{
			throw new Exception("Document object is null.");
		}
		VectorDraw.Professional.vdObjects.vdColor vdColor = new VectorDraw.Professional.vdObjects.vdColor();
		// Fixed special values map to foreground, by-block and background. The last special value
		// maps to foreground for a layer and to by-layer otherwise.
		if (color == 0U)
		{
			vdColor.IsForGround = true;
		}
		else if (color == 4294967294U)
		{
			vdColor.ByBlock = true;
		}
		else if (color == 255U)
		{
			vdColor.IsBackGround = true;
		}
		else if (color == 4294967295U)
		{
			if (isLayer)
			{
				vdColor.IsForGround = true;
			}
			else
			{
				vdColor.ByLayer = true;
			}
		}
		else
		{
			// Values 1 to 6 are shifted down by one through unsigned wrap-around, since adding
			// 2^32 − 1 subtracts 1. Zero never reaches this branch. Example: 3 becomes index 2.
			if (color <= 6U)
			{
				color += 4294967295U;
			}
			// Values above 255 use the database's true color when HasDgnTrueColor confirms one.
			// Otherwise the byte cast keeps the low 8 bits, so 300 gives index 44.
			if (color > 255U && Module1.HasDgnTrueColor(pDb, color))
			{
				vdColor.TrueColor = Module1.GetDgnTrueColor(pDb, color);
			}
			else
			{
				vdColor.ColorIndex = (byte)color;
			}
		}
		return vdColor;
	}

	internal unsafe static void delete(void *A_0, void *A_1, j.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void FreeVvBuffer(vv* e)
	{
		Module1.ReleaseArrayBuffer(*(long*)e - 16L);
	}

	internal unsafe static void FreeVuBuffer(vu* e)
	{
		Module1.ReleaseArrayBuffer(*(long*)e - 16L);
	}

	internal unsafe static void FreeWaBuffer(wa* e)
	{
		Module1.ReleaseArrayBuffer(*(long*)e - 16L);
	}

	internal unsafe static gt* AllocGtArray(std.jb* e, ulong _Count)
	{
		// Entries take 8 bytes, so counts above 2^61 − 1 would overflow the byte size. The
		// zero/4096-byte split matches AllocContainerProxy.
		if (_Count > 2305843009213693951UL)
		{
			Module1.ThrowLengthError();
		}
		ulong num = _Count * 8UL;
		return (gt*)(num == 0UL ? null : (num >= 4096UL ? Module1.AllocateBig(num) : Module1.OperatorNew(num)));
	}

	internal unsafe static gt** MoveGtRange(gt** _First, gt** _Last, gt** _Dest)
	{
		// Forwards through MoveGtRangeAlt to MoveGtPointers, passing the same three pointers.
		return Module1.MoveGtRangeAlt(_First, _Last, _Dest);
	}

	internal unsafe static ulong GetStdCsMaxSize(std.cs* e)
	{
		// Matches the 8-byte element limit checked by AllocGtArray and AllocGtPtrArray.
		return 2305843009213693951UL;
	}

	internal unsafe static gt** MoveGtRangeAlt(gt** _First, gt** _Last, gt** _Dest)
	{
		return Module1.MoveGtPointers(_First, _Last, _Dest);
	}

	internal unsafe static gt** AllocGtPtrArray(std.jf* e, ulong _Count)
	{
		if (_Count > 2305843009213693951UL)
		{
			Module1.ThrowLengthError();
		}
		ulong num = _Count * 8UL;
		return (gt**)(num == 0UL ? null : (num >= 4096UL ? Module1.AllocateBig(num) : Module1.OperatorNew(num)));
	}

	internal unsafe static void AddFigureToCollection(DbDumperContext* context, VectorDraw.Professional.vdPrimaries.vdFigure fig, VectorDraw.Professional.vdCollections.vdEntities collection)
	{
		// A null figure or collection is ignored; the context is not used.
		if (collection != null && fig != null)
		{
			collection.AddItem(fig);
		}
	}

	internal unsafe static string ToManage(OdString* str)
	{
		// new string(char*) copies characters up to the first null character, so the OdString
		// buffer must be null-terminated.
		return new string((char*)Module1.GetStringChars(str));
	}

	internal unsafe static void ForwardWgBuffer(wg* e)
	{
		Module1.DestroyWgBuffer(e);
	}

	internal unsafe static OdResult ValidateDeviceMedia(OdPlotSettingsValidatorPEImpl2* e, OdString* deviceName, OdString* defaultMedia)
	{
		return OdResult.eOk;
	}

	internal unsafe static OdResult ValidateDeviceMediaInfo(OdPlotSettingsValidatorPEImpl2* e, OdString* deviceName, OdDbPlotSettingsValidatorPE.psvPaperInfo* pMediaInfo)
	{
		return OdResult.eOk;
	}

	internal unsafe static OdRxClass* GetPlotValidatorClass(OdPlotSettingsValidatorImpl2* e)
	{
		// Every instance returns the same descriptor; protocol queries go to
		// QueryPlotValidatorProtocol.
		return Module1.PlotValidatorDesc;
	}

	internal unsafe static OdRxObject* GetPlotValidatorProtocol(OdPlotSettingsValidatorImpl2* e, OdRxClass* protocolClass)
	{
		return Module1.QueryPlotValidatorProtocol(e, protocolClass);
	}

	internal unsafe static void ReleasePlotValidator(OdDbPlotSettingsValidator* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static it* AssignIt(it* e, it* otherArray)
	{
		// Follows the same begin, const range and assign pattern as AssignRi, over OdString
		// elements.
		OdString* array = Module1.GetItBegin(e);
		OdString* start = Module1.GetItConstBegin(otherArray);
		OdString* end = Module1.GetItConstEnd(otherArray);
		Module1.AssignItElements(e, array, end, start);
		return e;
	}

	internal unsafe static void ForwardDgSubEntityTraits(Dgn_OdGiSubEntityTraitsDumper* e)
	{
		// Destruction goes through the base sub-entity traits dumper.
		Module1.DestroySubEntityTraitsDumper((OdGiSubEntityTraitsDumper*)e);
	}

	internal unsafe static void delete(void *A_0, void *A_1, g.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void ClearVariant(_variant_t* e)
	{
		// VariantClear is the OLE routine that frees what the VARIANT owns and resets it to empty.
		VariantClear((tagVARIANT*)e);
	}

	internal unsafe static void ReleaseBu(bu* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void FixTextSize(double HeightMultiplier, double LengthMultiplier, double Ascent, double TextBoxHeight, double* height, double* withFactor)
	{
		// A zero height is replaced by HeightMultiplier before the division. The width factor is
		// LengthMultiplier divided by that height, and a near-zero factor becomes 1. Example:
		// height 2.5 and LengthMultiplier 3 give 1.2, and LengthMultiplier 0 gives 1.
		if (Module1.AreEqual(*height, 0.0, 1E-08))
		{
			*height = HeightMultiplier;
		}
		double num = LengthMultiplier / *height;
		*withFactor = num;
		if (Module1.AreEqual(num, 0.0, 1E-08))
		{
			*withFactor = 1.0;
		}
	}

	internal unsafe static OdRxClass* GetRxObjectClass()
	{
		// Class and protocol lookups for the object dumper share one stored descriptor.
		return Module1.RxObjectDumperDesc;
	}

	internal unsafe static OdRxClass* GetRxObjectClassAlt(OdRxObject_Dumper* e)
	{
		return Module1.RxObjectDumperDesc;
	}

	internal unsafe static OdRxObject* GetRxObjectProtocol(OdRxObject_Dumper* e, OdRxClass* protocolClass)
	{
		return Module1.QueryRxObjectDumperProtocol(e, protocolClass);
	}

	internal unsafe static void ReleaseRxObjectDumper(OdRxObject_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgDatabaseDumper(OdDgDatabase_Dumper* e)
	{
		// The DGN dumper release methods from here on each use the shared ReleaseRxObject path
		// through the OdRxObject base.
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgModelDumper(OdDgModel_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgLine2dDumper(OdDgLine2d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgLine3dDumper(OdDgLine3d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgLineString2dDumper(OdDgLineString2d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgLineString3dDumper(OdDgLineString3d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgText2dDumper(OdDgText2d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgText3dDumper(OdDgText3d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgTextNode2dDumper(OdDgTextNode2d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgTextNode3dDumper(OdDgTextNode3d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgShape2dDumper(OdDgShape2d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}

	internal unsafe static void ReleaseDgShape3dDumper(OdDgShape3d_Dumper* e)
	{
		Module1.ReleaseRxObject((OdRxObject*)e);
	}
}
