using System;
using System.Linq;
using System.Runtime.InteropServices;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Utilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

public unsafe class Module1Tests
{
    // Native records made with the layouts the native code uses: a reference-counted block keeps its
    // count in its first int; an ODA array points past a 16-byte header whose last int is its length.
    private static long Native(int size) => (long)Marshal.AllocHGlobal(size);

    private static long RxObject(int references)
    {
        long obj = Native(8);
        *(int*)obj = references;
        return obj;
    }

    private static long OdArray(int references, params long[] elements)
    {
        int* header = (int*)Native(16 + elements.Length * 8);
        header[0] = references;
        header[3] = elements.Length;
        Marshal.Copy(elements, 0, (IntPtr)(header + 4), elements.Length);
        return (long)(header + 4);
    }

    private static long Chars(string text) => (long)Marshal.StringToHGlobalUni(text);

    private static long Slot(long value = 0L)
    {
        long slot = Native(24);
        *(long*)slot = value;
        return slot;
    }

    private static ICreateObject* Context() => (ICreateObject*)Slot();

    [Theory]
    [InlineData(-1, -1)] [InlineData(-2, -2)] [InlineData(-3, 0)] [InlineData(211, 15)] [InlineData(200, 14)]
    [InlineData(158, 12)] [InlineData(140, 10)] [InlineData(120, 9)] [InlineData(106, 8)] [InlineData(100, 7)]
    [InlineData(80, 6)] [InlineData(70, 5)] [InlineData(53, 4)] [InlineData(40, 3)] [InlineData(30, 2)]
    [InlineData(13, 1)] [InlineData(12, 0)]
    public void LineWeightsBecomeDgnWeights(int lineWeight, int dgnWeight)
    {
        Assert.Equal(dgnWeight, Module1.AsDgnLineWeight(lineWeight));
    }

    [Fact]
    public void DrawingColoursBecomeOdgColorIndexes()
    {
        int Index(Action<vdColor> set)
        {
            vdColor color = new vdColor();
            set(color);
            return Module1.AsOdgColorIndex(color);
        }
        Assert.Equal(-2, Index(c => c.ByBlock = true));
        Assert.Equal(-1, Index(c => c.ByLayer = true));
        Assert.Equal(0, Index(c => c.IsForGround = true));
        Assert.Equal(255, Index(c => c.IsBackGround = true));
        Assert.Equal(0, Index(c => c.ColorIndex = 255));
        Assert.Equal(4, Index(c => c.ColorIndex = 3));
        Assert.Equal(10, Index(c => c.ColorIndex = 10));
    }

    [Fact]
    public void DgnColoursBecomeDrawingColours()
    {
        int* database = stackalloc int[] { 2, 0x112233, 0x336699 };
        vdColor Create(uint color, bool isLayer = false) => Module1.Dgn_CreateColor((OdDgDatabase*)database, Context(), color, isLayer);

        Assert.Equal(2, Create(3u).ColorIndex);
        Assert.Equal(10, Create(10u).ColorIndex);
        Assert.Equal(0x336699, Create(257u).TrueColor);
        Assert.Equal(2, Create(258u).ColorIndex);
        Assert.True(Create(0u).IsForGround);
        Assert.True(Create(255u).IsBackGround);
        Assert.True(Create(0xFFFFFFFEu).ByBlock);
        Assert.True(Create(0xFFFFFFFFu).ByLayer);
        // Is 44: Dg 45: Dc 46: Ex 47: Gl 48: IC 49: ID 50: IV 51: MT 52: MD 53: MG 54: OB 55: OC
        // 56: OT 57: OD 58: O2 59: O3 60: O4 61: O5 62: O6 63: O7 64: O8 65: O9 66: OA 67: OE 68:
        // OF 69: OG 70: OH 71: OI 72: OJ 73: OK 74: OL 75: OM 76: ON 77: OO 78: OP 79: OQ 80: OR
        // 81: OS 82: OU 83: OV 84: OW 85: OX 86: OY 87: OZ 88: P0 89: P1 90: P2 91: P3 92: P4 93:
        // P5 94: P6 95: P7 96: P8 97: P9 98: PA 99: PB 100: PC 101: PD 102: PE 103: PF 104: PG
        // 105: PH 106: PI 107: PJ 108: PK 109: PL 110: PM 111: PN 112: PO 113: PP 114: PQ 115: PR
        // 116: PS 117: PT 118: PU 119: PV 120: PW 121: PX 122: PY 123: PZ 124: Q0 125: Q1 126: Q2
        // 127: Q3 128: Q4 129: Q5 130: Q6 131: Q7 132: Q8 133: Q9 134: QA 135: QB 136: QC 137: QD
        // 138: QE 139: QF 140: QG 141: QH 142: QI 143: QJ 144: QK 145: QL 146: QM 147: QN 148: QO
        // 149: QP 150: QQ 151: QR 152: QS 153: QT 154: QU 155: QV 156: QW 157: QX 158: QY 159: QZ
        Assert.True(Create(0xFFFFFFFFu, true).IsForGround);
        Assert.Equal("Document object is null.", Assert.Throws<Exception>(() => Module1.Dgn_CreateColor((OdDgDatabase*)database, null, 3u, false)).Message);
    }

    [Theory]
    [InlineData(0xC0000000u, "ByLayer")]
    [InlineData(0xC1000000u, "ByBlock")]
    [InlineData(0xC5000000u, "IsForGround")]
    [InlineData(0xC2336699u, "TrueColor 3368601")]
    [InlineData(0xC3000107u, "ColorIndex 7")]
    public void DwgColoursBecomeDrawingColours(uint packed, string expected)
    {
        vdColor color = Module1.CreateColor(Context(), (OdCmColor*)&packed);
        string actual = color.ByLayer ? "ByLayer" : color.ByBlock ? "ByBlock" : color.IsForGround ? "IsForGround"
            : color.TrueColor != 0 ? "TrueColor " + color.TrueColor : "ColorIndex " + color.ColorIndex;
        Assert.Equal(expected, actual);
    }

    [Fact]
    public void EntityColoursArePacked()
    {
        uint rgbm = 0xC3000005u;
        Module1.SetColorRgb(&rgbm, 0x12, 0x34, 0x56);
        Assert.Equal(0xC2123456u, rgbm);
        Assert.Equal(0x123456, Module1.CreateColor(Context(), (OdCmColor*)&rgbm).TrueColor);

        uint alpha = 0x02000080u, notByAlpha = 0x01000080u;
        Assert.Equal(0x80, Module1.GetTransparencyAlpha((OdCmTransparency*)&alpha));
        Assert.Equal(255, Module1.GetTransparencyAlpha((OdCmTransparency*)&notByAlpha));
    }

    [Fact]
    public void AnglesArePlottedMeasuredAndCompared()
    {
        double x, y;
        Module1.Polar(1.0, 1.0, Math.PI / 2, 2.0, &x, &y);
        Assert.Equal(1.0, x, 12);
        Assert.Equal(3.0, y, 12);

        Assert.Equal(5 * Math.PI / 4, Module1.GetAngle(0, 0, -1, -1), 12);
        Assert.Equal(0.0, Module1.GetAngle(2, 2, 2, 2));
        Assert.Equal(Math.PI / 2, Module1.IncludedAngle(1, 0, 0, 0, 0, 1), 12);
        Assert.Equal(3 * Math.PI / 2, Module1.IncludedAngle(0, 1, 0, 0, 1, 0), 12);
        Assert.Equal(6.2831853071796, Module1.IncludedAngle(1, 0, 0, 0, 2, 0), 12);
        Assert.True(Module1.AreEqualAngle(0.0, 2 * Math.PI - 1E-07, 1E-06));
        Assert.False(Module1.AreEqualAngle(0.1, 0.2, 1E-06));
        Assert.True(Module1.AreEqual(1.0, 1.0 + 1E-09, 1E-08));
        Assert.False(Module1.AreEqual(1.0, 1.1, 1E-08));
    }

    [Theory]
    [InlineData(-Math.PI / 2, 4.7123889803844)]
    [InlineData(2 * Math.PI + 0.1, 0.1)]
    [InlineData(1E-07, 0.0)]
    [InlineData(1.5707963, 1.5707963267948)]
    [InlineData(3.1415926, 3.1415926535898)]
    [InlineData(6.2831853071796, 6.2831853071796)]
    [InlineData(1.0, 1.0)]
    public void FixAngleWrapsAndSnapsToQuadrants(double angle, double expected)
    {
        Assert.Equal(expected, Module1.FixAngle(angle, 1E-06), 12);
    }

    [Theory]
    [InlineData(45.0, 1.1071487177940904)]
    [InlineData(90.0, 1.5707963267948)]
    [InlineData(270.0, 4.7123889803844)]
    [InlineData(0.0, 0.0)]
    [InlineData(180.0, 3.1415926535898)]
    [InlineData(200.0, -2.5123597670007194)]
    public void EllipseDirectionsBecomeParameterAngles(double degrees, double expected)
    {
        long context = Slot();
        Module1.AllocGlobalsHandle((GlobalsHandle*)context);
        Module1.SetGlobalsHandleTarget((GlobalsHandle*)context, new GlobalsInterRop());
        Assert.Equal(expected, Module1.getEllipseSpecialAngle((SaveDrawingContext*)context, degrees * Math.PI / 180.0, 2.0, 1.0), 9);
        Module1.FreeGlobalsHandle((GlobalsHandle*)context);
    }

    [Theory]
    [InlineData(0.0, 3.0, 2.0, 1.5)]
    [InlineData(4.0, 2.0, 4.0, 0.5)]
    [InlineData(4.0, 0.0, 4.0, 1.0)]
    public void TextSizeIsFixed(double height, double lengthMultiplier, double expectedHeight, double expectedWidthFactor)
    {
        double widthFactor = 0.0;
        Module1.FixTextSize(2.0, lengthMultiplier, 0.8, 1.0, &height, &widthFactor);
        Assert.Equal(expectedHeight, height);
        Assert.Equal(expectedWidthFactor, widthFactor);
    }

    [Fact]
    public void TheDrawingIsBuilt()
    {
        gPoint point = Module1.CreatePoint(Context(), 1.0, 2.0, 3.0);
        Assert.Equal((1.0, 2.0, 3.0), (point.x, point.y, point.z));
        Assert.Equal("Document object is null.", Assert.Throws<Exception>(() => Module1.CreatePoint(null, 1.0, 2.0, 3.0)).Message);

        vdEntities entities = new vdEntities();
        vdCurve curve = new vdCurve();
        Module1.AddFigureToCollection(null, curve, entities);
        Module1.AddFigureToCollection(null, null, entities);
        Module1.AddFigureToCollection(null, curve, null);
        Assert.Equal(new vdFigure[] { curve }, entities);

        Assert.False(Module1.IsvdCurveHatchFillImage(curve));
        curve.HatchProperties = new vdHatchProperties { FillMode = VdConstFill.VdFillModeSolid };
        Assert.False(Module1.IsvdCurveHatchFillImage(curve));
        curve.HatchProperties.FillMode = VdConstFill.VdFillModeImage;
        Assert.True(Module1.IsvdCurveHatchFillImage(curve));
    }

    private static void RoundTrip(object target, Action<long> alloc, Action<long, object> set, Func<long, object> get, Action<long> free)
    {
        long slot = Slot();
        alloc(slot);
        set(slot, target);
        Assert.Same(target, get(slot));
        free(slot);
        Assert.Equal(0L, *(long*)slot);
    }

    private static void AllocHandle(long slot) => *(long*)slot = (long)GCHandle.ToIntPtr(GCHandle.Alloc(null));

    private static void SetHandle(long slot, object target)
    {
        GCHandle handle = GCHandle.FromIntPtr((IntPtr)(*(long*)slot));
        handle.Target = target;
    }

    [Fact]
    public void ManagedObjectsLiveBehindNativeHandlesUntilFreed()
    {
        RoundTrip(new vdDocument(), s => Module1.AllocDocumentHandle((DocumentHandle*)s), (s, t) => Module1.SetDocumentHandleTarget((DocumentHandle*)s, (vdDocument)t),
            s => Module1.GetDocument((DocumentHandle*)s), s => Module1.FreeDocumentHandle((DocumentHandle*)s));
        RoundTrip(new vdFigure(), s => Module1.AllocFigureHandle((cn*)s, null), SetHandle, s => Module1.GetFigure((cn*)s), s => Module1.FreeFigureHandle((cn*)s));
        RoundTrip(new vdTextstyle(), AllocHandle, SetHandle, s => Module1.GetTextstyle((cl*)s), s => Module1.FreeTextstyleHandle((cl*)s));
        RoundTrip(new object(), AllocHandle, SetHandle, s => Module1.GetGcHandleTarget((cr*)s), s => Module1.FreeGcHandle((cr*)s));
        RoundTrip(new vdLeader(), s => Module1.AllocCuHandle((cu*)s), (s, t) => Module1.SetLeader((cu*)s, (vdLeader)t), s => Module1.GetLeader((cu*)s), s => Module1.FreeCuHandle((cu*)s));
        RoundTrip(new vdMText(), s => Module1.AllocMTextHandle((MTextHandle*)s), (s, t) => Module1.SetMTextHandleTarget((MTextHandle*)s, (vdMText)t),
            s => Module1.GetMTextFromHandle((MTextHandle*)s), s => Module1.FreeMTextHandle((MTextHandle*)s));
        RoundTrip(new vdSelection(), s => Module1.AllocSelectionHandle((SelectionHandle*)s), (s, t) => Module1.SetSelectionHandleTarget((SelectionHandle*)s, (vdSelection)t),
            s => Module1.GetSelectionFromHandle((SelectionHandle*)s), s => Module1.FreeSelectionHandle((SelectionHandle*)s));
        RoundTrip(new GlobalsInterRop(), s => Module1.AllocGlobalsHandle((GlobalsHandle*)s), (s, t) => Module1.SetGlobalsHandleTarget((GlobalsHandle*)s, (GlobalsInterRop)t),
            s => Module1.GetGlobalsFromHandle((GlobalsHandle*)s), s => Module1.FreeGlobalsHandle((GlobalsHandle*)s));
        RoundTrip(new ReadProxy(), s => Module1.AllocCwHandle((cw*)s), (s, t) => Module1.SetReadProxy((cw*)s, (ReadProxy)t), s => Module1.GetReadProxy((cw*)s), s => Module1.FreeCwHandle((cw*)s));
        RoundTrip(new GlobalUtilities(), s => Module1.AllocCyHandle((cy*)s), (s, t) => Module1.SetGlobalUtilities((cy*)s, (GlobalUtilities)t),
            s => Module1.GetGlobalUtilities((cy*)s), s => Module1.FreeCyHandle((cy*)s));
    }

    [Fact]
    public void ACopiedDocumentHandleOutlivesItsSource()
    {
        vdDocument document = new vdDocument();
        DocumentHandle* source = (DocumentHandle*)Slot(), copy = (DocumentHandle*)Slot();
        Module1.SetDocumentHandleTarget(Module1.AllocDocumentHandle(source), document);
        Module1.CopyDocumentHandle(copy, source);
        Module1.FreeDocumentHandle(source);
        Assert.Same(document, Module1.GetDocumentFromHandle(copy));
    }

    [Theory]
    [InlineData("Layer0", "LAYER0", 0)]
    [InlineData("abc", "abd", -1)]
    [InlineData("b", "A", 1)]
    public void WideStringsCompareIgnoringCase(string first, string second, int expected)
    {
        Assert.Equal(expected, Module1.Od_stricmpW((ushort*)Chars(first), (ushort*)Chars(second)));
    }

    [Fact]
    public void OdStringsBecomeManagedAndAreReleased()
    {
        OdString* str = (OdString*)Slot(Chars("Ünïcode text"));
        Assert.Equal("Ünïcode text", Module1.ToManage(str));
        Assert.True(Module1.ReleaseString(str) == str);
        Assert.Equal(0L, *(long*)str);
    }

    [Fact]
    public void NativeMemoryIsAllocated()
    {
        Assert.True(Module1.AllocStdNodes(null, 0ul) == null);
        std.rl* nodes = Module1.AllocStdNodes(null, 3ul);
        ((long*)nodes)[14] = 42L;
        Assert.Equal(42L, ((long*)nodes)[14]);
        long* big = (long*)Module1.AllocGtArray(null, 1000ul);
        big[999] = 7L;
        Assert.Equal(7L, big[999]);
        Assert.True(Module1.AllocContainerProxy(null, 1ul) != null);
        Assert.True(Module1.AllocStdUzArray(null, 2ul) != null);
        Assert.True(Module1.AllocGtPtrArray(null, 2ul) != null);
    }

    [Fact]
    public void AllocationsOverTheirMaximumThrow()
    {
        Assert.ThrowsAny<Exception>(() => Module1.AllocStdNodes(null, Module1.GetStdMaxSize(null) + 1ul));
        Assert.ThrowsAny<Exception>(() => Module1.AllocStdUzArray(null, Module1.GetStdUtMaxSize(null) + 1ul));
        Assert.ThrowsAny<Exception>(() => Module1.AllocGtArray(null, Module1.GetStdCsMaxSize(null) + 1ul));
        Assert.ThrowsAny<Exception>(() => Module1.AllocGtPtrArray(null, Module1.GetStdCsMaxSize(null) + 1ul));
        Assert.ThrowsAny<Exception>(() => Module1.AllocContainerProxy(null, 1152921504606846976ul));
    }

    [Fact]
    public void StdListsGetAHeadNodeAndAreCleared()
    {
        std.pe* list = (std.pe*)Slot();
        Module1.SetStdPeNode(list);
        long* head = *(long**)list;
        Assert.Equal((long)head, head[0]);
        Assert.Equal((long)head, head[1]);
        long* node = (long*)Native(40);
        node[0] = node[1] = (long)head;
        head[0] = head[1] = (long)node;
        Module1.ResetStdPe(list);
        Assert.Equal(0L, *(long*)list);
    }

    [Fact]
    public void DisposingAContainerProxyDetachesItsIterators()
    {
        long* iterator2 = (long*)Slot(), iterator1 = (long*)Slot();
        long* proxy = (long*)Module1.AllocContainerProxy(null, 1ul);
        proxy[0] = 0L;
        proxy[1] = (long)iterator1;
        iterator1[0] = iterator2[0] = (long)proxy;
        iterator1[1] = (long)iterator2;
        iterator2[1] = 0L;
        std.cs* state = (std.cs*)Slot((long)proxy);
        Module1.DisposeContainerProxy(state);
        Assert.Equal((0L, 0L, 0L), (*(long*)state, iterator1[0], iterator2[0]));
    }

    [Fact]
    public void GtRangesAreMoved()
    {
        gt** range = stackalloc gt*[] { (gt*)1, (gt*)2, (gt*)3, null, null };
        gt** end = Module1.MoveGtRange(range, range + 3, range + 2);
        Assert.True(end == range + 5);
        Assert.Equal(new long[] { 1, 2, 1, 2, 3 }, new[] { (long)range[0], (long)range[1], (long)range[2], (long)range[3], (long)range[4] });
    }

    [Fact]
    public void ReleasingTakesOneReference()
    {
        long obj = RxObject(3), array = OdArray(3, 1L, 2L);
        Module1.ReleaseCe((ce*)obj);
        Module1.ReleaseRxSystemServices((RxSystemServicesImpl*)obj);
        Module1.ReleaseFk((fk*)&array);
        Module1.ReleaseBinaryData((OdBinaryData*)&array);
        Assert.Equal((1, 1), (*(int*)obj, *(int*)(array - 16L)));
    }

    [Fact]
    public void SmartPointerAssignmentMovesTheReference()
    {
        long old = RxObject(2), obj = RxObject(1);
        long target = old, source = obj;
        Module1.CopyChHandle((ch*)&target, (ch*)&source);
        Assert.Equal((obj, 2, 1), (target, *(int*)obj, *(int*)old));
    }

    [Fact]
    public void AssignRiReferencesTheSourceObjects()
    {
        long first = RxObject(1), second = RxObject(1), old = RxObject(1);
        long oldArray = OdArray(2, old);
        long target = oldArray, source = OdArray(1, first, second);
        Module1.AssignRi((ri*)&target, (ri*)&source);
        Assert.Equal(new[] { first, second }, new[] { ((long*)target)[0], ((long*)target)[1] });
        Assert.Equal((2, 2, 1, 1), (*(int*)first, *(int*)second, *(int*)old, *(int*)(oldArray - 16L)));
        Module1.ReleaseRi((ri*)&target);
        Assert.Equal((1, 1), (*(int*)first, *(int*)second));
    }

    [Fact]
    public void AssignItCopiesTheSourceStrings()
    {
        long target = OdArray(1, Chars("old")), source = OdArray(1, Chars("one"), Chars("two"));
        Module1.AssignIt((it*)&target, (it*)&source);
        Assert.Equal(2, ((int*)target)[-1]);
        Assert.NotEqual(((long*)source)[0], ((long*)target)[0]);
        Assert.Equal("one", Module1.ToManage((OdString*)target));
        Assert.Equal("two", Module1.ToManage((OdString*)target + 1));
        Module1.ReleaseIt((it*)&source);
        Assert.Equal("two", Module1.ToManage((OdString*)target + 1));
    }

    [Fact]
    public void GeometryDumperDefaults()
    {
        double* matrix = stackalloc double[16];
        Module1.GetWorldMatrixA(null, (OdGeMatrix3d*)matrix);
        Assert.Equal(new[] { 1.0, 0.0, 0.0, 0.0, 0.0, 1.0 }, new Span<double>(matrix, 6).ToArray());
        Assert.Equal(1.0, matrix[15]);
        uint color = 0xC2123456u;
        Module1.InitEntityColorByIndex(null, (OdCmEntityColor*)&color);
        Assert.Equal(0xC3000000u, color);
        Assert.Equal(OdGiRegenType.kOdGiForExplode, Module1.GetRegenType(null));
        Assert.Equal(0.01, Module1.GetDeviationTolerance(null, default, null));
        Assert.Equal(OdDb.LineWeight.kLnWt000, Module1.GetSubEntityLineWeight(null));
        Assert.Equal(OdDb.PlotStyleNameType.kPlotStyleNameByLayer, Module1.GetSubEntityPlotStyleNameType(null));
        OdString* label = (OdString*)Slot(Chars("label"));
        Module1.WriteLabel(null, 0, label, null);
        Assert.Equal(0L, *(long*)label);
    }

    [Fact]
    public void ClassesAreDistinctAndProtocolsAnswerTheirOwnClass()
    {
        Assert.True(Module1.GetEntityDumperClass() == Module1.GetDbEntityDumperClass(null));
        Assert.True(Module1.GetOle2FrameClass() == Module1.GetOle2FrameClassAlt(null));
        Assert.True(Module1.GetRxObjectClass() == Module1.GetRxObjectClassAlt(null));
        Assert.Equal(4, new[] { (long)Module1.GetEntityDumperClass(), (long)Module1.GetOle2FrameClass(),
            (long)Module1.GetPlotValidatorClass(null), (long)Module1.GetRxObjectClass() }.Distinct().Count());

        long obj = RxObject(1);
        Assert.True(Module1.GetDbEntityProtocolObject((OdDbEntity_Dumper*)obj, Module1.GetEntityDumperClass()) == (OdRxObject*)obj);
        Assert.True(Module1.GetOle2FrameProtocol((VdDbOle2Frame*)obj, Module1.GetOle2FrameClass()) == (OdRxObject*)obj);
        Assert.True(Module1.GetPlotValidatorProtocol((OdPlotSettingsValidatorImpl2*)obj, Module1.GetPlotValidatorClass(null)) == (OdRxObject*)obj);
        Assert.True(Module1.GetRxObjectProtocol((OdRxObject_Dumper*)obj, Module1.GetRxObjectClass()) == (OdRxObject*)obj);
        Assert.Equal(5, *(int*)obj);
        Assert.True(Module1.GetDbEntityProtocolObject((OdDbEntity_Dumper*)obj, Module1.GetRxObjectClass()) == null);
        Assert.True(Module1.GetRxObjectProtocol((OdRxObject_Dumper*)obj, Module1.GetEntityDumperClass()) == null);
    }

    [Fact]
    public void NullComPointersRaiseEPointer()
    {
        const int E_POINTER = unchecked((int)0x80004003);
        Assert.Equal(E_POINTER, Assert.Throws<COMException>(() => Module1.GetViewObject2((pd*)Slot())).HResult);
        Assert.Equal(E_POINTER, Assert.Throws<COMException>(() => Module1.GetDataObject((rk*)Slot())).HResult);
        Assert.Equal(E_POINTER, Assert.Throws<COMException>(() => Module1.SetNullPointer((pd*)Slot(5L), 1)).HResult);
        long pointer = Slot(), view = Slot(pointer), data = Slot(pointer);
        Assert.True(Module1.GetViewObject2((pd*)view) == (IViewObject2*)pointer);
        Assert.True(Module1.GetDataObject((rk*)data) == (IDataObject*)pointer);
        Module1.SetNullPointer((pd*)view, 0);
        Assert.Equal(0L, *(long*)view);
    }

    [Fact]
    public void ComAndOleResourcesAreFreed()
    {
        long variant = Slot(8L);
        ((long*)variant)[1] = (long)Marshal.StringToBSTR("value");
        Module1.ClearVariant((_variant_t*)variant);
        Assert.Equal(0, *(ushort*)variant);

        long shared = RxObject(2);
        ((long*)shared)[1] = (long)Marshal.StringToBSTR("text");
        _bstr_t* first = (_bstr_t*)Slot(shared), second = (_bstr_t*)Slot(shared);
        Module1.FreeBstrWrapper(first);
        Assert.Equal((0L, 1), (*(long*)first, *(int*)shared));
        Module1.FreeBstrWrapper(second);
        Module1.FreeBstrWrapper(second);
        Assert.Equal(0L, *(long*)second);

        Module1.Ole2Frame_FreeHandle(null);
        Module1.Ole2Frame_FreeHandle((void*)Native(8));
        Assert.Equal(OdResult.eOk, Module1.DwgInOle2Frame(null, null));
        Assert.Equal(OdResult.eOk, Module1.DxfInOle2Frame(null, null));
    }

    [Fact]
    public void HostServicesAndPlotSettings()
    {
        Module1.SetDbProgressMeter(null, null);
        Module1.SetDgProgressMeter(null, null);
        Module1.SetStepProgressMeter(null, null);
        Assert.False(Module1.CheckTtfDescriptor(null, null, null));
        Assert.Equal(OdResult.eOk, Module1.ValidateDeviceMedia(null, null, null));
        Assert.Equal(OdResult.eOk, Module1.ValidateDeviceMediaInfo(null, null, null));
        Module1.dmd = (IntPtr)Slot();
        Module1.InitDefaultDatabase();
        Assert.Equal(Module1.dmd, Module1.byq);
    }
}
