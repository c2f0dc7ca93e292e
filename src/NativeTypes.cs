// The native value types that the helpers take pointers to. In the compiled module they were
// the ODA drawing runtime's, the C++ runtime's and Windows' own types; here each is opaque,
// but for the few whose size or members the helpers use.
using System.Runtime.InteropServices;

/// <summary>
/// An empty struct has a size of 1, so pointers to these types only pass addresses along. Indexing
/// or adding to them would step one byte, which is why the helpers reach fields by casting to long
/// or int pointers.
/// </summary>
internal struct DbDumperContext { }
internal struct Dgn_OdGiSubEntityTraitsDumper { }
/// <summary>
/// For this and the other handle types, the caller passes a native slot with at least eight
/// writable bytes. The helpers keep the handle in the slot's first eight bytes and zero them on
/// free.
/// </summary>
internal struct DocumentHandle { }
internal struct ExProtocolExtension { }
internal struct GlobalsHandle { }
internal struct ICreateObject { }
internal struct IDataObject { }
internal struct IViewObject2 { }
internal struct MTextHandle { }
internal struct MyDbHostAppServices { }
internal struct MyDgHostAppServices { }
internal struct OdBinaryData { }
/// <summary>
/// A pointer to it is read as the packed 32-bit colour: the method in the top byte, as in
/// OdCmEntityColor.ColorMethod, and the value below it.
/// </summary>
internal struct OdCmColor { }
/// <summary>
/// Read as a 32-bit value with the method in the top byte and the alpha in the low byte. 0x02000080
/// gives alpha 0x80, while method 0x01 reads as 255.
/// </summary>
internal struct OdCmTransparency { }
internal struct OdDAIHostAppServicesBase { }
internal struct OdDb2LineAngularDimension_Dumper { }
internal struct OdDb2dPolyline_Dumper { }
internal struct OdDb3PointAngularDimension_Dumper { }
internal struct OdDb3dPolyline_Dumper { }
internal struct OdDb3dSolid_Dumper { }
internal struct OdDbAlignedDimension_Dumper { }
internal struct OdDbArcAlignedText_Dumper { }
internal struct OdDbArcDimension_Dumper { }
internal struct OdDbArc_Dumper { }
internal struct OdDbAttributeDefinition_Dumper { }
internal struct OdDbBaseHostAppServices { }
internal struct OdDbBlockReference_Dumper { }
internal struct OdDbBody_Dumper { }
internal struct OdDbCircle_Dumper { }
internal struct OdDbDiametricDimension_Dumper { }
internal struct OdDbDwgFiler { }
internal struct OdDbDxfFiler { }
internal struct OdDbEllipse_Dumper { }
internal struct OdDbEntity_Dumper { }
internal struct OdDbFace_Dumper { }
internal struct OdDbFcf_Dumper { }
internal struct OdDbHatch_Dumper { }
internal struct OdDbHelix_Dumper { }
internal struct OdDbHostAppProgressMeter { }
internal struct OdDbLeader_Dumper { }
internal struct OdDbLine_Dumper { }
internal struct OdDbMInsertBlock_Dumper { }
internal struct OdDbMPolygon_Dumper { }
internal struct OdDbMText_Dumper { }
internal struct OdDbMline_Dumper { }
internal struct OdDbObject { }
internal struct OdDbOle2Frame { }
internal struct OdDbOle2Frame_Dumper { }
internal struct OdDbOrdinateDimension_Dumper { }
internal struct OdDbPdfReference_Dumper { }
internal struct OdDbPlotSettingsValidator { }
internal struct OdDbPoint_Dumper { }
internal struct OdDbPolyFaceMesh_Dumper { }
internal struct OdDbPolygonMesh_Dumper { }
internal struct OdDbPolyline_Dumper { }
internal struct OdDbProxyEntity_Dumper { }
internal struct OdDbRadialDimension_Dumper { }
internal struct OdDbRasterImage_Dumper { }
internal struct OdDbRay_Dumper { }
internal struct OdDbRegion_Dumper { }
internal struct OdDbRotatedDimension_Dumper { }
internal struct OdDbSectionObject_Dumper { }
internal struct OdDbShape_Dumper { }
internal struct OdDbSolid_Dumper { }
internal struct OdDbSpline_Dumper { }
internal struct OdDbStub { }
internal struct OdDbSubDMesh_Dumper { }
internal struct OdDbTable_Dumper { }
internal struct OdDbText_Dumper { }
internal struct OdDbTrace_Dumper { }
internal struct OdDbViewport_Dumper { }
internal struct OdDbWipeout_Dumper { }
internal struct OdDbXline_Dumper { }
internal struct OdDgDatabase { }
internal struct OdDgDatabase_Dumper { }
internal struct OdDgLine2d_Dumper { }
internal struct OdDgLine3d_Dumper { }
internal struct OdDgLineString2d_Dumper { }
internal struct OdDgLineString3d_Dumper { }
internal struct OdDgModel_Dumper { }
internal struct OdDgShape2d_Dumper { }
internal struct OdDgShape3d_Dumper { }
internal struct OdDgText2d_Dumper { }
internal struct OdDgText3d_Dumper { }
internal struct OdDgTextNode2d_Dumper { }
internal struct OdDgTextNode3d_Dumper { }
internal struct OdError { }
internal struct OdExStepHostAppServices2 { }
internal struct OdFlatMemStream { }
internal struct OdGeEntity3d { }
/// <summary>
/// The helpers write 16 doubles through a pointer to it, so the caller supplies 128 bytes. The
/// identity puts 1.0 at indexes 0, 5, 10 and 15.
/// </summary>
internal struct OdGeMatrix3d { }
internal struct OdGePlane { }
internal struct OdGePoint3d { }
internal struct OdGeVector3d { }
internal struct OdGiClipBoundary { }
internal struct OdGiCommonDraw { }
internal struct OdGiContext { }
internal struct OdGiContextDumper { }
internal struct OdGiDrawableTraits { }
internal struct OdGiEdgeData { }
internal struct OdGiFaceData { }
internal struct OdGiGeometry { }
internal struct OdGiImageBGRA32 { }
internal struct OdGiMapper { }
internal struct OdGiSubEntityTraits { }
internal struct OdGiSubEntityTraitsDumper { }
internal struct OdGiVertexData { }
internal struct OdGiWorldDraw { }
internal struct OdGiWorldDrawDumper { }
internal struct OdGiWorldGeometry { }
internal struct OdGiWorldGeometryDumper { }
internal struct OdNonCopyable { }
internal struct OdPlotSettingsValidatorImpl2 { }
internal struct OdPlotSettingsValidatorPEImpl2 { }
internal struct OdRxClass { }
internal struct OdRxObject { }
internal struct OdRxObject_Dumper { }
internal struct OdStreamBuf { }
internal struct OdTtfDescriptor { }
internal struct Pin { }
internal struct RxSystemServicesImpl { }
internal struct SaveDrawingContext { }
internal struct SelectionHandle { }
internal struct SpanUnit { }
internal struct UpdatePlan { }
internal struct VdDbOle2Frame { }
internal struct _bstr_t { }
internal struct _variant_t { }
internal struct bu { }
internal struct ce { }
internal struct ch { }
internal struct ci { }
internal struct cl { }
internal struct cn { }
internal struct co { }
internal struct cr { }
internal struct cu { }
internal struct cw { }
internal struct cy { }
internal struct df { }
internal struct fk { }
internal struct fl { }
internal struct fm { }
internal struct fn { }
internal struct fo { }
internal struct fp { }
internal struct fq { }
internal struct fr { }
internal struct gt { }
internal struct hb { }
internal struct ia { }
internal struct ig { }
internal struct it { }
internal struct mb { }
internal struct mo { }
internal struct mp { }
internal struct mq { }
internal struct mx { }
internal struct my { }
internal struct mz { }
internal struct na { }
internal struct nb { }
internal struct nc { }
internal struct nd { }
internal struct ne { }
internal struct nf { }
internal struct ng { }
internal struct nh { }
internal struct ni { }
internal struct nj { }
internal struct nk { }
internal struct nl { }
internal struct nm { }
internal struct nn { }
internal struct no { }
internal struct np { }
internal struct nq { }
internal struct nr { }
internal struct ns { }
internal struct nt { }
internal struct nu { }
internal struct nv { }
internal struct nw { }
internal struct nx { }
internal struct ny { }
internal struct nz { }
internal struct oa { }
internal struct ob { }
internal struct oc { }
internal struct od { }
internal struct oe { }
internal struct of { }
internal struct og { }
internal struct oh { }
internal struct oi { }
internal struct oj { }
internal struct ok { }
internal struct ol { }
internal struct om { }
internal struct oo { }
internal struct op { }
internal struct oq { }
internal struct ot { }
internal struct ou { }
internal struct ov { }
internal struct ow { }
internal struct oz { }
internal struct pd { }
internal struct po { }
internal struct qm { }
internal struct qr { }
internal struct rf { }
internal struct ri { }
internal struct rk { }
internal struct sm { }
internal struct ss { }
internal struct st { }
internal struct sw { }
internal struct sx { }
internal struct sy { }
/// <summary>
/// The helpers read its type tag as the ushort at offset 0 and its payload at offset 8, as in the
/// 64-bit Windows VARIANT layout.
/// </summary>
internal struct tagVARIANT { }
internal struct um { }
internal struct un { }
internal struct uo { }
internal struct uv { }
internal struct vu { }
internal struct vv { }
internal struct wa { }
internal struct wg { }

/// <summary>
/// Size = 8 matters because an ODA array of these holds one 8-byte pointer per element. Arithmetic
/// such as (OdString*)data + 1 must step to the next element, where an empty struct would step one
/// byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OdString { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OdRxObjectPtr { }

/// <summary>
/// Its value is a packed uint with ColorMethod in the top byte and the colour data below it.
/// Resetting to by-index turns 0xC2123456 into 0xC3000000.
/// </summary>
internal struct OdCmEntityColor
{
    /// <summary>
    /// Backed by byte so that (uint)method &lt;&lt; 24 lands exactly in the top byte; kByColor with
    /// RGB 0x123456 packs to 0xC2123456.
    /// </summary>
    internal enum ColorMethod : byte { kByLayer = 0xC0, kByBlock = 0xC1, kByColor = 0xC2, kByACI = 0xC3, kForeground = 0xC5 }
}

internal static class OdDb
{
    internal enum LineWeight { kLnWt000 }
    internal enum PlotStyleNameType { kPlotStyleNameByLayer }
}

/// <summary>
/// eOk is the first member and so 0: a default or zeroed OdResult reads as success.
/// </summary>
internal enum OdResult { eOk }
internal enum OdGiRegenType { kOdGiForExplode }
/// <summary>
/// These enums declare no members; they only carry native values through signatures, and any
/// integer can be cast to them.
/// </summary>
internal enum OdGiFillType { }
internal enum OdGiArcType { }
internal enum OdGiDeviationType { }
internal struct OdGiRasterImage { internal enum TransparencyMode { } }
internal struct OdDbPlotSettingsValidatorPE { internal struct psvPaperInfo { } }

internal class f { internal struct __clr_placement_new_t { } }
internal class g { internal struct __clr_placement_new_t { } }
internal class h { internal struct __clr_placement_new_t { } }
internal class j { internal struct __clr_placement_new_t { } }

namespace TD_DWF_EXPORT
{
    internal struct ImageResource { }
}

namespace std
{
    internal struct _Container_proxy { }
    internal struct cs { }
    internal struct ja { }
    internal struct jb { }
    internal struct jf { }
    internal struct mt { }
    internal struct pe { }
    internal struct rl { }
    internal struct rm { }
    internal struct rn { }
    internal struct ro { }
    internal struct rr { }
    internal struct rt { }
    internal struct ru { }
    internal struct tc { }
    internal struct td { }
    internal struct tt { }
    internal struct tu { }
    internal struct tv { }
    internal struct tw { }
    internal struct ut { }
    internal struct uz { }
    internal struct va { }
    internal struct vb { }
    internal struct ve { }
    internal struct vi { }
    internal struct vj { }
    internal struct vk { }
}
