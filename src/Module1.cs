/*
 * Connects native drawing-library structures with managed VectorDraw objects. Many native structs
 * keep the IntPtr form of a GCHandle in their first 8 bytes. Getters rebuild that handle and cast
 * its target, setters retarget the existing handle, and the Alloc and Free pairs create it and
 * release it, zeroing the slot after freeing. Many other members release native state through
 * ReleaseRxObject, ReleaseArrayBuffer or the std list helpers, or are empty callbacks. The
 * world-draw and geometry callbacks return fixed answers and discard drawn geometry, while two
 * converters map VectorDraw line weights and colors to DGN and ODG values.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

using VectorDraw.Professional.Utilities;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

internal unsafe partial class Module1
{
    /// <summary>
    /// Case insensitive comparison of two wide strings.
    /// </summary>
    internal static int Od_stricmpW(ushort* str, ushort* str2)
    {
        // CompareStringW returns 1, 2 or 3 for less, equal and greater, so subtracting 2 gives -1,
        // 0 or 1. The -1 lengths make both strings read up to their terminating null. Equal
        // strings give 2 - 2 = 0, and a failed call, which returns 0, comes out as -2.
        return CompareStringW(0u, 1u, (char*)str, -1, (char*)str2, -1) - 2;
    }

    /// <summary>
    /// Runs the string's destructor in place through DestroyString and hands back the same pointer.
    /// The storage stays with the caller and only its contents are released, so self must not be
    /// read as a string afterward.
    /// </summary>
    internal static OdString* ReleaseString(OdString* self)
    {
        DestroyString(self);
        return self;
    }

    /// <summary>
    /// Returns the alpha of the transparency, or 255 when it is not set by alpha.
    /// </summary>
    internal static byte GetTransparencyAlpha(OdCmTransparency* self)
    {
        // The transparency is read as one 32-bit value whose top byte selects how it is set and
        // whose low byte carries the alpha. For example, 0x02000080 has top byte 2 and returns
        // 128, while 0x01000080 returns 255 because its top byte is not 2.
        uint value = *(uint*)self;
        if ((byte)(value >> 24) != 2)
        {
            return 255;
        }
        return (byte)value;
    }

    internal static void ReleaseBinaryData(OdBinaryData* self)
    {
        DestroyPinArray((Pin*)self);
    }

    /// <summary>
    /// Converts a line weight of the drawing to a DGN line weight.
    /// </summary>
    internal static int AsDgnLineWeight(int vdfLineWeight)
    {
        // The three negative codes are handled first: -1 and -2 pass through unchanged and -3
        // becomes 0. The remaining checks run from the heaviest threshold down, so each weight
        // takes the first band it reaches. Any other negative value falls through to the last line
        // and gives 0.
        if (vdfLineWeight == -1) return -1;
        if (vdfLineWeight == -2) return -2;
        if (vdfLineWeight == -3) return 0;
        if (vdfLineWeight >= 211) return 15;
        if (vdfLineWeight >= 200) return 14;
        if (vdfLineWeight >= 158) return 12;
        if (vdfLineWeight >= 140) return 10;
        if (vdfLineWeight >= 120) return 9;
        if (vdfLineWeight >= 106) return 8;
        if (vdfLineWeight >= 100) return 7;
        if (vdfLineWeight >= 80) return 6;
        if (vdfLineWeight >= 70) return 5;
        if (vdfLineWeight >= 53) return 4;
        if (vdfLineWeight >= 40) return 3;
        if (vdfLineWeight >= 30) return 2;
        // Worked example: 35 fails every test from 211 down to 40 and passes the test for 30,
        // giving 2, and 250 gives 15. Also 13 gives 1 and 12 gives 0, so 13 is the lowest weight
        // that is not mapped to 0.
        return vdfLineWeight < 13 ? 0 : 1;
    }

    /// <summary>
    /// Converts a color of the drawing to an ODG color index.
    /// </summary>
    internal static int AsOdgColorIndex(vdColor color)
    {
        // Order matters here: ByBlock and ByLayer win over any index, then foreground and
        // background are checked, and only after those is the index itself read.
        if (color.ByBlock) return -2;
        if (color.ByLayer) return -1;
        if (color.IsForGround) return 0;
        if (color.IsBackGround) return 255;
        // Indexes above 254 collapse to 0, indexes below 6 are shifted up by one, and the rest
        // pass unchanged. For example, 3 becomes 4 and 7 stays 7, so 5 and 6 both come out as 6.
        if (color.ColorIndex > 254) return 0;
        if (color.ColorIndex < 6) return color.ColorIndex + 1;
        return color.ColorIndex;
    }

    [SecuritySafeCritical]
    internal static GlobalUtilities GetGlobalUtilities(cy* self)
    {
        // FromIntPtr rebuilds the handle stored in the first 8 bytes of self, and its Target is
        // cast to the expected managed type. A zero slot makes FromIntPtr throw
        // InvalidOperationException, and a target of another type throws InvalidCastException at
        // the cast.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (GlobalUtilities)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static cy* SetGlobalUtilities(cy* self, GlobalUtilities value)
    {
        // Retargets the handle already stored in self instead of allocating a new one, so the slot
        // must already hold a live handle. The same handle value stays in self, and self is
        // returned so calls can be chained.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Target = value;
        return self;
    }

    [SecuritySafeCritical]
    internal static vdDocument GetDocument(DocumentHandle* self)
    {
        // Uses the same handle lookup as GetGlobalUtilities, with the target cast to vdDocument.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (vdDocument)handle.Target;
    }

    internal static void ReleaseDfObject(df* self)
    {
        // ReleaseArrayBuffer receives the address 16 bytes before the stored pointer. The other
        // buffer release helpers of this shape below use the same 16-byte step back.
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    [SecuritySafeCritical]
    internal static object GetGcHandleTarget(cr* self)
    {
        // The target is returned uncast, so callers get whatever object the handle holds, or null.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeGcHandle(cr* self)
    {
        // After Free the slot is set to 0, so a second free or a later lookup on this slot finds 0
        // and FromIntPtr throws instead of reaching a freed handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    internal static vdTextstyle GetTextstyle(cl* self)
    {
        // Uses the same lookup cast to vdTextstyle; FreeTextstyleHandle below frees and zeroes
        // this same slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (vdTextstyle)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeTextstyleHandle(cl* self)
    {
        // Follows the same free-then-zero sequence as FreeGcHandle, applied to the text style
        // slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    internal static vdFigure GetFigure(cn* self)
    {
        // Uses the same lookup cast to vdFigure; the handle in this slot is the kind
        // AllocFigureHandle stores.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (vdFigure)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeFigureHandle(cn* self)
    {
        // Follows the same free-then-zero sequence, so a figure slot reads 0 once its handle is
        // gone.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// GCHandle.Alloc creates a normal handle that keeps the figure alive until FreeFigureHandle
    /// frees it. Any handle the slot held before is overwritten here, not freed.
    /// </summary>
    internal static cn* AllocFigureHandle(cn* self, vdFigure figure)
    {
        *(long*)self = (long)GCHandle.ToIntPtr(GCHandle.Alloc(figure));
        return self;
    }

    /// <summary>
    /// Uses the same 16-byte step back before ReleaseArrayBuffer as ReleaseDfObject; the fl through
    /// fr helpers below repeat it for their own types.
    /// </summary>
    internal static void ReleaseFk(fk* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFl(fl* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFm(fm* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFn(fn* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFo(fo* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFp(fp* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFq(fq* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseFr(fr* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    /// <summary>
    /// Calls ReleaseItData instead of ReleaseArrayBuffer, with the same 16-byte step back from the
    /// stored pointer.
    /// </summary>
    internal static void ReleaseIt(it* self)
    {
        ReleaseItData(*(long*)self - 16L);
    }

    /// <summary>
    /// Reads the 8-byte value at the start of pObject and passes it to AssignChHandle for self,
    /// then returns self so copies can be chained.
    /// </summary>
    internal static ch* CopyChHandle(ch* self, ch* pObject)
    {
        AssignChHandle(self, *(long*)pObject);
        return self;
    }

    internal static void FreeRxMemory(void* p)
    {
        odrxFree(p);
    }

    /// <summary>
    /// Each of these one-line helpers views its object as an OdRxObject and releases it through
    /// ReleaseRxObject. They differ only in the pointer type they accept.
    /// </summary>
    internal static void ReleaseCe(ce* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseSubEntityTraits(OdGiSubEntityTraits* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDrawableTraits(OdGiDrawableTraits* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseGeometry(OdGiGeometry* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseCommonDraw(OdGiCommonDraw* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseWorldGeometry(OdGiWorldGeometry* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseWorldDraw(OdGiWorldDraw* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseGiContext(OdGiContext* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMo(mo* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseGiContextDumper(OdGiContextDumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMp(mp* self) { ReleaseRxObject((OdRxObject*)self); }

    /// <summary>
    /// This static form and the instance form below both return the same EntityDumperDesc
    /// descriptor; the instance form ignores self.
    /// </summary>
    internal static OdRxClass* GetEntityDumperClass()
    {
        return EntityDumperDesc;
    }

    internal static OdRxClass* GetDbEntityDumperClass(OdDbEntity_Dumper* self)
    {
        return EntityDumperDesc;
    }

    internal static OdRxObject* GetDbEntityProtocolObject(OdDbEntity_Dumper* self, OdRxClass* protocolClass)
    {
        // Passes the protocol lookup to QueryDbEntityProtocol with self and the requested class
        // unchanged.
        return QueryDbEntityProtocol(self, protocolClass);
    }

    internal static void ReleaseMq(mq* self) { ReleaseRxObject((OdRxObject*)self); }

    internal static void ReleaseStdMt(std.mt* self)
    {
        // Releasing an mt means resetting it as an std.pe, which clears it through TidyStdList.
        ResetStdPe((std.pe*)self);
    }

    /// <summary>
    /// Frees a global memory handle of an OLE frame.
    /// </summary>
    internal static void Ole2Frame_FreeHandle(void* hGlobal)
    {
        // A null handle is skipped, so freeing an absent buffer does nothing; any other value goes
        // to GlobalFree.
        if (hGlobal != null)
        {
            GlobalFree(hGlobal);
        }
    }

    /// <summary>
    /// Both protocol extension hooks have empty bodies, so releasing or resetting one leaves its
    /// state as it was.
    /// </summary>
    internal static void ReleaseProtocolExtension(ExProtocolExtension* self) { }
    internal static void ResetProtocolExtension(ExProtocolExtension* self) { }

    /// <summary>
    /// Applies the same ReleaseRxObject pattern as above to the oz through ow types.
    /// </summary>
    internal static void ReleaseOz(oz* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMx(mx* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMy(my* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMz(mz* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNa(na* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNb(nb* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNc(nc* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNd(nd* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNe(ne* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNf(nf* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNg(ng* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNh(nh* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNi(ni* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNj(nj* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNk(nk* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNl(nl* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNm(nm* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNn(nn* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNo(no* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNp(np* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNq(nq* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNr(nr* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNs(ns* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNt(nt* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNu(nu* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNv(nv* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNw(nw* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNx(nx* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNy(ny* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseNz(nz* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOa(oa* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOb(ob* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOc(oc* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOd(od* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOe(oe* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOf(of* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOg(og* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOh(oh* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOi(oi* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOj(oj* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOk(ok* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOl(ol* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOm(om* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOo(oo* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOp(op* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOq(oq* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOt(ot* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOu(ou* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOv(ov* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOw(ow* self) { ReleaseRxObject((OdRxObject*)self); }

    /// <summary>
    /// Each dumper is released as an OdRxObject, like the helpers above, and no dumper-specific
    /// cleanup runs here.
    /// </summary>
    internal static void ReleaseLineAngularDimensionDumper(OdDb2LineAngularDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDbEntityDumper(OdDbEntity_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDb2dPolylineDumper(OdDb2dPolyline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseThreePointAngularDimensionDumper(OdDb3PointAngularDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDb3dPolylineDumper(OdDb3dPolyline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDb3dSolidDumper(OdDb3dSolid_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseAlignedDimensionDumper(OdDbAlignedDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseArcAlignedTextDumper(OdDbArcAlignedText_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseArcDimensionDumper(OdDbArcDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseArcDumper(OdDbArc_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseBlockReferenceDumper(OdDbBlockReference_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseBodyDumper(OdDbBody_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseCircleDumper(OdDbCircle_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseDiametricDimensionDumper(OdDbDiametricDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseEllipseDumper(OdDbEllipse_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseFaceDumper(OdDbFace_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseFcfDumper(OdDbFcf_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseHatchDumper(OdDbHatch_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseLeaderDumper(OdDbLeader_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseLineDumper(OdDbLine_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMInsertBlockDumper(OdDbMInsertBlock_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMTextDumper(OdDbMText_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMlineDumper(OdDbMline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOle2FrameDumper(OdDbOle2Frame_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseOrdinateDimensionDumper(OdDbOrdinateDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleasePointDumper(OdDbPoint_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleasePolyFaceMeshDumper(OdDbPolyFaceMesh_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseSubDMeshDumper(OdDbSubDMesh_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleasePdfReferenceDumper(OdDbPdfReference_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleasePolygonMeshDumper(OdDbPolygonMesh_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleasePolylineDumper(OdDbPolyline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseProxyEntityDumper(OdDbProxyEntity_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseRadialDimensionDumper(OdDbRadialDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseRasterImageDumper(OdDbRasterImage_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseRayDumper(OdDbRay_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseRegionDumper(OdDbRegion_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseRotatedDimensionDumper(OdDbRotatedDimension_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseShapeDumper(OdDbShape_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseSolidDumper(OdDbSolid_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseSplineDumper(OdDbSpline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseTableDumper(OdDbTable_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseTextDumper(OdDbText_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseAttributeDefinitionDumper(OdDbAttributeDefinition_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseTraceDumper(OdDbTrace_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseViewportDumper(OdDbViewport_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseWipeoutDumper(OdDbWipeout_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseXlineDumper(OdDbXline_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseSectionObjectDumper(OdDbSectionObject_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseHelixDumper(OdDbHelix_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }
    internal static void ReleaseMPolygonDumper(OdDbMPolygon_Dumper* self) { ReleaseRxObject((OdRxObject*)self); }

    /// <summary>
    /// Every OnRelease and OnReset hook in this run has an empty body, so calling either one on
    /// these types changes nothing.
    /// </summary>
    internal static void OnReleaseOz(oz* self) { }
    internal static void OnResetOz(oz* self) { }
    internal static void OnReleaseOw(ow* self) { }
    internal static void OnResetOw(ow* self) { }
    internal static void OnReleaseOv(ov* self) { }
    internal static void OnResetOv(ov* self) { }
    internal static void OnReleaseOu(ou* self) { }
    internal static void OnResetOu(ou* self) { }
    internal static void OnReleaseOt(ot* self) { }
    internal static void OnResetOt(ot* self) { }
    internal static void OnReleaseOq(oq* self) { }
    internal static void OnResetOq(oq* self) { }
    internal static void OnReleaseOp(op* self) { }
    internal static void OnResetOp(op* self) { }
    internal static void OnReleaseOo(oo* self) { }
    internal static void OnResetOo(oo* self) { }
    internal static void OnReleaseOm(om* self) { }
    internal static void OnResetOm(om* self) { }
    internal static void OnReleaseOl(ol* self) { }
    internal static void OnResetOl(ol* self) { }
    internal static void OnReleaseOk(ok* self) { }
    internal static void OnResetOk(ok* self) { }
    internal static void OnReleaseOj(oj* self) { }
    internal static void OnResetOj(oj* self) { }
    internal static void OnReleaseOi(oi* self) { }
    internal static void OnResetOi(oi* self) { }
    internal static void OnReleaseOh(oh* self) { }
    internal static void OnResetOh(oh* self) { }
    internal static void OnReleaseOg(og* self) { }
    internal static void OnResetOg(og* self) { }
    internal static void OnReleaseOf(of* self) { }
    internal static void OnResetOf(of* self) { }
    internal static void OnReleaseOe(oe* self) { }
    internal static void OnResetOe(oe* self) { }
    internal static void OnReleaseOd(od* self) { }
    internal static void OnResetOd(od* self) { }
    internal static void OnReleaseOc(oc* self) { }
    internal static void OnResetOc(oc* self) { }
    internal static void OnReleaseOb(ob* self) { }
    internal static void OnResetOb(ob* self) { }
    internal static void OnReleaseOa(oa* self) { }
    internal static void OnResetOa(oa* self) { }
    internal static void OnReleaseNz(nz* self) { }
    internal static void OnResetNz(nz* self) { }
    internal static void OnReleaseNy(ny* self) { }
    internal static void OnResetNy(ny* self) { }
    internal static void OnReleaseNx(nx* self) { }
    internal static void OnResetNx(nx* self) { }
    internal static void OnReleaseNw(nw* self) { }
    internal static void OnResetNw(nw* self) { }
    internal static void OnReleaseNv(nv* self) { }
    internal static void OnResetNv(nv* self) { }
    internal static void OnReleaseNu(nu* self) { }
    internal static void OnResetNu(nu* self) { }
    internal static void OnReleaseNt(nt* self) { }
    internal static void OnResetNt(nt* self) { }
    internal static void OnReleaseNs(ns* self) { }
    internal static void OnResetNs(ns* self) { }
    internal static void OnReleaseNr(nr* self) { }
    internal static void OnResetNr(nr* self) { }
    internal static void OnReleaseNq(nq* self) { }
    internal static void OnResetNq(nq* self) { }
    internal static void OnReleaseNp(np* self) { }
    internal static void OnResetNp(np* self) { }
    internal static void OnReleaseNo(no* self) { }
    internal static void OnResetNo(no* self) { }
    internal static void OnReleaseNn(nn* self) { }
    internal static void OnResetNn(nn* self) { }
    internal static void OnReleaseNm(nm* self) { }
    internal static void OnResetNm(nm* self) { }
    internal static void OnReleaseNl(nl* self) { }
    internal static void OnResetNl(nl* self) { }
    internal static void OnReleaseNk(nk* self) { }
    internal static void OnResetNk(nk* self) { }
    internal static void OnReleaseNj(nj* self) { }
    internal static void OnResetNj(nj* self) { }
    internal static void OnReleaseNi(ni* self) { }
    internal static void OnResetNi(ni* self) { }
    internal static void OnReleaseNh(nh* self) { }
    internal static void OnResetNh(nh* self) { }
    internal static void OnReleaseNg(ng* self) { }
    internal static void OnResetNg(ng* self) { }
    internal static void OnReleaseNf(nf* self) { }
    internal static void OnResetNf(nf* self) { }
    internal static void OnReleaseNe(ne* self) { }
    internal static void OnResetNe(ne* self) { }
    internal static void OnReleaseNd(nd* self) { }
    internal static void OnResetNd(nd* self) { }
    internal static void OnReleaseNc(nc* self) { }
    internal static void OnResetNc(nc* self) { }
    internal static void OnReleaseNb(nb* self) { }
    internal static void OnResetNb(nb* self) { }
    internal static void OnReleaseNa(na* self) { }
    internal static void OnResetNa(na* self) { }
    internal static void OnReleaseMz(mz* self) { }
    internal static void OnResetMz(mz* self) { }
    internal static void OnReleaseMy(my* self) { }
    internal static void OnResetMy(my* self) { }
    internal static void OnReleaseMx(mx* self) { }
    internal static void OnResetMx(mx* self) { }

    internal static void ResetStdPe(std.pe* self)
    {
        // Passes the same pointer to TidyStdList under both of its parameter types.
        TidyStdList((std.rm*)self, (std.rn*)self);
    }

    [SecuritySafeCritical]
    internal static vdLeader GetLeader(cu* self)
    {
        // Uses the same handle lookup, cast to vdLeader.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (vdLeader)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static cu* SetLeader(cu* self, vdLeader value)
    {
        // Retargets the existing handle in the slot, like SetGlobalUtilities, so a handle must
        // already be stored there.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Target = value;
        return self;
    }

    [SecuritySafeCritical]
    internal static ReadProxy GetReadProxy(cw* self)
    {
        // Uses the same handle lookup, cast to ReadProxy.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        return (ReadProxy)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static cw* SetReadProxy(cw* self, ReadProxy value)
    {
        // Retargets the existing handle in the slot, so the slot must already hold a live handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)self));
        handle.Target = value;
        return self;
    }

    /// <summary>
    /// Releases the buffer with the same 16-byte step back before ReleaseArrayBuffer; qm, qr and rf
    /// below do the same.
    /// </summary>
    internal static void ReleasePo(po* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseQm(qm* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseQr(qr* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseRf(rf* self)
    {
        ReleaseArrayBuffer(*(long*)self - 16L);
    }

    internal static void ReleaseRi(ri* self)
    {
        // Calls ReleaseRiData instead of ReleaseArrayBuffer, with the same 16-byte step back.
        ReleaseRiData(*(long*)self - 16L);
    }

    /// <summary>
    /// E_POINTER is the COM HRESULT for an invalid pointer, raised below whenever a required
    /// interface pointer is null.
    /// </summary>
    private const int E_POINTER = unchecked((int)0x80004003);

    internal static IViewObject2* GetViewObject2(pd* self)
    {
        // The interface pointer sits in the first 8 bytes of self, and a non-null one is returned
        // without an AddRef. A null pointer raises E_POINTER through _com_issue_error, so the
        // trailing return null is reached only if that call returns.
        IViewObject2* pointer = *(IViewObject2**)self;
        if (pointer != null)
        {
            return pointer;
        }
        _com_issue_error(E_POINTER);
        return null;
    }

    internal static pd* SetNullPointer(pd* self, int @null)
    {
        *(long*)self = 0L;
        if (@null != 0)
        {
            _com_issue_error(E_POINTER);
        }
        return self;
    }

    internal static IDataObject* GetDataObject(rk* self)
    {
        // Follows the same pattern for IDataObject: a non-null pointer is returned without an
        // AddRef, and null raises E_POINTER.
        IDataObject* pointer = *(IDataObject**)self;
        if (pointer != null)
        {
            return pointer;
        }
        _com_issue_error(E_POINTER);
        return null;
    }

    /// <summary>
    /// Only the node is stored; _Plist is accepted but not kept, so the iterator holds no reference
    /// to its list.
    /// </summary>
    internal static std.ro* InitStdIterator(std.ro* self, std.rl* _Pnode, std.rm* _Plist)
    {
        *(std.rl**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// The head node returned by BuyStdHeadNode is written into the first pointer slot of self,
    /// overwriting whatever was there.
    /// </summary>
    internal static void SetStdPeNode(std.pe* self)
    {
        *(void**)self = BuyStdHeadNode((std.rn*)self);
    }

    internal static void ReleaseStdRr(std.rr* self)
    {
        // Both rr and ru are released the same way, by tidying them as an rt.
        TidyStdRt((std.rt*)self);
    }

    internal static void ReleaseStdRu(std.ru* self)
    {
        TidyStdRt((std.rt*)self);
    }

    /// <summary>
    /// Ceiling on the node count, where each node takes 40 bytes. Since 461168601842738790 × 40 =
    /// 18446744073709551600, just under 2^64, any count that passes the check gives a byte size
    /// that does not wrap.
    /// </summary>
    private const ulong MaxStdNodeCount = 461168601842738790ul;

    internal static std.rl* AllocStdNodes(std.rn* self, ulong _Count)
    {
        // Counts above the ceiling go to ThrowLengthError before any size is computed.
        if (_Count > MaxStdNodeCount)
        {
            ThrowLengthError();
        }
        ulong size = _Count * 40ul;
        void* memory;
        // Zero nodes give a null pointer without calling an allocator. Sizes of 4096 bytes or more
        // go through AllocateBig and smaller ones through OperatorNew: 102 nodes are 4080 bytes
        // and use OperatorNew, while 103 nodes are 4120 bytes and use AllocateBig.
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateBig(size);
        }
        else
        {
            memory = OperatorNew(size);
        }
        return (std.rl*)memory;
    }

    internal static ulong GetStdMaxSize(std.pe* self)
    {
        // Reports the same ceiling that AllocStdNodes checks, so a count within this maximum also
        // passes the allocation check.
        return MaxStdNodeCount;
    }

    internal static OdGeMatrix3d* GetWorldMatrixA(OdGiWorldGeometryDumper* self, OdGeMatrix3d* matrix)
    {
        // Both world-matrix callbacks overwrite the caller's matrix with identity and return that
        // same pointer.
        SetIdentity(matrix);
        return matrix;
    }

    internal static OdGeMatrix3d* GetWorldMatrixB(OdGiWorldGeometryDumper* self, OdGeMatrix3d* matrix)
    {
        SetIdentity(matrix);
        return matrix;
    }

    internal static OdCmEntityColor* InitEntityColorByIndex(OdGiSubEntityTraitsDumper* self, OdCmEntityColor* color)
    {
        *(int*)color = 0;
        // The whole 32-bit color is zeroed first so no earlier bits survive, and then the method
        // is set to kByACI.
        SetColorMethod((uint*)color, OdCmEntityColor.ColorMethod.kByACI);
        return color;
    }

    internal static OdGiRegenType GetRegenType(OdGiWorldDrawDumper* self)
    {
        // Reports the explode regen type on every call, ignoring self.
        return OdGiRegenType.kOdGiForExplode;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRegenAbort(OdGiWorldDrawDumper* self)
    {
        // Returns false on every call, so a regen driven by this dumper is never told to stop.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRegenNone(OdGiWorldDrawDumper* self)
    {
        return false;
    }

    internal static double GetDeviationTolerance(OdGiWorldDrawDumper* self, OdGiDeviationType deviationType, OdGePoint3d* pointOnCurve)
    {
        // Returns the same tolerance for every deviation type and point, ignoring the arguments.
        return 0.01;
    }

    internal static uint GetNumberOfIsolines(OdGiWorldDrawDumper* self)
    {
        // Reports one isoline on every call.
        return 1u;
    }

    /// <summary>
    /// Ignores the new extents, so nothing is recorded.
    /// </summary>
    internal static void SetExtents(OdGiWorldGeometryDumper* self, OdGePoint3d* pNewExtents) { }

    internal static void WriteLabel(OdGiWorldGeometryDumper* self, int indent, OdString* label, OdGeMatrix3d* xfm)
    {
        // The label is destroyed even though nothing is written, so this call consumes the
        // caller's label string; indent and xfm are ignored.
        DestroyString(label);
    }

    internal static void WriteBody(OdGiWorldGeometryDumper* self, OdString* body, void** pCacheData) { }

    /// <summary>
    /// This drawing callback and the ones after it have empty bodies. Arcs, vertices, faces, edges,
    /// clip boundaries and resets sent to this geometry dumper are dropped.
    /// </summary>
    internal static void DrawArc(OdGiWorldGeometryDumper* self, OdGePoint3d* center, OdGeVector3d* majorRadius, OdGeVector3d* minorRadius, OdGePoint3d* startPoint, OdGePoint3d* endPoint, OdGiArcType arcType) { }

    internal static void DrawVertices(OdGiWorldGeometryDumper* self, OdGiVertexData* pVertexData, int numVertices) { }

    internal static void DrawFaces(OdGiWorldGeometryDumper* self, OdGiFaceData* pFaceData, int numFaces) { }

    internal static void DrawEdges(OdGiWorldGeometryDumper* self, OdGiEdgeData* pEdgeData, int numEdges) { }

    internal static void SetClipBoundary(OdGiWorldGeometryDumper* self, OdGiClipBoundary* pBoundary) { }

    internal static void ResetGeometry(OdGiWorldGeometryDumper* self) { }

    internal static void DrawEdgesByList(OdGiWorldGeometryDumper* self, mb* edges) { }
}
