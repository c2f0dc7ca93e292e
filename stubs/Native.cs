// Stand-in for the native code that the compiled module called: the ODA drawing runtime, the C++
// runtime (operator new and delete, std containers) and Windows (CompareStringW, GlobalFree,
// VariantClear, _com_issue_error). Only the members that Module1 calls, written from those calls.
// Every native block comes from Marshal.AllocHGlobal; a reference-counted block keeps its count in
// its first int, and an ODA array points past a 16-byte buffer header whose last int is its length.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static void* OperatorNew(ulong size) => (void*)Marshal.AllocHGlobal((nint)size);
    internal static void* AllocateBig(ulong size) => OperatorNew(size);
    internal static void delete(void* p, ulong size) => Marshal.FreeHGlobal((IntPtr)p);
    internal static void odrxFree(void* p) => Marshal.FreeHGlobal((IntPtr)p);
    internal static void GlobalFree(void* hGlobal) => Marshal.FreeHGlobal((IntPtr)hGlobal);
    internal static void ThrowLengthError() => throw new InvalidOperationException("too long");

    private static long Reference(long block)
    {
        if (block != 0L)
        {
            ++*(int*)block;
        }
        return block;
    }

    private static bool Unreference(long block) => block != 0L && --*(int*)block == 0;

    internal static void ReleaseRxObject(OdRxObject* obj)
    {
        if (Unreference((long)obj))
        {
            Marshal.FreeHGlobal((IntPtr)obj);
        }
    }

    private static void ReleaseArray(long buffer, Action<long> releaseElement)
    {
        if (!Unreference(buffer))
        {
            return;
        }
        for (int i = 0; i < ((int*)buffer)[3]; i++)
        {
            releaseElement(buffer + 16L + i * 8L);
        }
        Marshal.FreeHGlobal((IntPtr)buffer);
    }

    internal static void ReleaseArrayBuffer(long buffer) => ReleaseArray(buffer, element => { });
    internal static void ReleaseItData(long buffer) => ReleaseArray(buffer, element => DestroyString((OdString*)element));
    internal static void ReleaseRiData(long buffer) => ReleaseArray(buffer, element => ReleaseRxObject(*(OdRxObject**)element));
    internal static void DestroyPinArray(Pin* array) => ReleaseArrayBuffer(*(long*)array - 16L);

    internal static void AssignChHandle(void* ptr, long obj)
    {
        Reference(obj);
        ReleaseRxObject(*(OdRxObject**)ptr);
        *(long*)ptr = obj;
    }

    // The target array gets a buffer of its own holding copies of [start, end); its old buffer is released.
    private static void AssignArray(void* target, long oldBuffer, long* start, long* end, Func<long, long> copy, Action<long> releaseOld)
    {
        int length = (int)(end - start);
        int* header = (int*)Marshal.AllocHGlobal(16 + length * 8);
        header[0] = 1;
        header[1] = 8;
        header[2] = length;
        header[3] = length;
        for (int i = 0; i < length; i++)
        {
            ((long*)(header + 4))[i] = copy(start[i]);
        }
        *(long*)target = (long)(header + 4);
        releaseOld(oldBuffer);
    }

    internal static OdRxObjectPtr* GetRiBegin(ri* array) => GetRiConstBegin(array);
    internal static OdRxObjectPtr* GetRiConstBegin(ri* array) => *(OdRxObjectPtr**)array;
    internal static OdRxObjectPtr* GetRiConstEnd(ri* array) => GetRiConstBegin(array) + *(int*)((long)GetRiConstBegin(array) - 4L);
    internal static void AssignRiElements(ri* target, OdRxObjectPtr* array, OdRxObjectPtr* end, OdRxObjectPtr* start)
        => AssignArray(target, (long)array - 16L, (long*)start, (long*)end, Reference, ReleaseRiData);

    internal static OdString* GetItBegin(it* array) => GetItConstBegin(array);
    internal static OdString* GetItConstBegin(it* array) => *(OdString**)array;
    internal static OdString* GetItConstEnd(it* array) => GetItConstBegin(array) + *(int*)((long)GetItConstBegin(array) - 4L);
    internal static void AssignItElements(it* target, OdString* array, OdString* end, OdString* start)
        => AssignArray(target, (long)array - 16L, (long*)start, (long*)end, chars => chars == 0L ? 0L : (long)Marshal.StringToHGlobalUni(new string((char*)chars)), ReleaseItData);

    internal static ushort* GetStringChars(OdString* str) => *(ushort**)str;

    internal static void DestroyString(OdString* str)
    {
        Marshal.FreeHGlobal(*(IntPtr*)str);
        *(IntPtr*)str = IntPtr.Zero;
    }

    /// <summary>
    /// The locale is ignored, and only the low flag bit (ignore case) is honoured, with ordinal
    /// comparison. Windows' CompareStringW compares by the locale's linguistic rules and honours
    /// its other flags.
    /// </summary>
    internal static int CompareStringW(uint locale, uint flags, char* string1, int count1, char* string2, int count2)
    {
        string first = count1 < 0 ? new string(string1) : new string(string1, 0, count1);
        string second = count2 < 0 ? new string(string2) : new string(string2, 0, count2);
        StringComparison comparison = (flags & 1u) != 0u ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        return Math.Sign(string.Compare(first, second, comparison)) + 2;
    }

    internal static void SetColorMethod(uint* rgbm, OdCmEntityColor.ColorMethod method)
    {
        *rgbm = (*rgbm & 0x00FFFFFFu) | ((uint)method << 24);
    }

    internal static void SetIdentity(OdGeMatrix3d* matrix)
    {
        for (int i = 0; i < 16; i++)
        {
            ((double*)matrix)[i] = i % 5 == 0 ? 1.0 : 0.0;
        }
    }

    private static OdRxClass* NewClassRecord() => (OdRxClass*)Marshal.AllocHGlobal(8);

    internal static readonly OdRxClass* EntityDumperDesc = NewClassRecord();
    internal static readonly OdRxClass* Ole2FrameDesc = NewClassRecord();
    internal static readonly OdRxClass* PlotValidatorDesc = NewClassRecord();
    internal static readonly OdRxClass* RxObjectDumperDesc = NewClassRecord();

    private static OdRxObject* QueryProtocol(void* self, OdRxClass* protocolClass, OdRxClass* ownClass)
        => protocolClass == ownClass ? (OdRxObject*)Reference((long)self) : null;

    internal static OdRxObject* QueryDbEntityProtocol(OdDbEntity_Dumper* self, OdRxClass* protocolClass) => QueryProtocol(self, protocolClass, EntityDumperDesc);
    internal static OdRxObject* QueryOle2FrameProtocol(VdDbOle2Frame* self, OdRxClass* protocolClass) => QueryProtocol(self, protocolClass, Ole2FrameDesc);
    internal static OdRxObject* QueryPlotValidatorProtocol(OdPlotSettingsValidatorImpl2* self, OdRxClass* protocolClass) => QueryProtocol(self, protocolClass, PlotValidatorDesc);
    internal static OdRxObject* QueryRxObjectDumperProtocol(OdRxObject_Dumper* self, OdRxClass* protocolClass) => QueryProtocol(self, protocolClass, RxObjectDumperDesc);

    // The DGN database's true-colour table: an int count, then an int 0xRRGGBB for each colour from 256 on.
    internal static bool HasDgnTrueColor(OdDgDatabase* db, uint color) => color - 256u < (uint)*(int*)db;
    internal static int GetDgnTrueColor(OdDgDatabase* db, uint color) => ((int*)db)[1 + color - 256u];

    internal static OdResult DwgInOdDbOle2Frame(OdDbOle2Frame* frame, OdDbDwgFiler* filer) => OdResult.eOk;
    internal static OdResult DxfInOdDbOle2Frame(OdDbOle2Frame* frame, OdDbDxfFiler* filer) => OdResult.eOk;

    // Base destructors: the stand-in's objects own nothing.
    internal static void DestroyDbObject(OdDbObject* self) { }
    internal static void DestroyGeEntity3d(OdGeEntity3d* self) { }
    internal static void DestroyDbHostServices(MyDbHostAppServices* self) { }
    internal static void DestroyDgHostServices(MyDgHostAppServices* self) { }
    internal static void DestroyPlotValidatorPE(OdPlotSettingsValidatorPEImpl2* self) { }
    internal static void DestroySubEntityTraitsDumper(OdGiSubEntityTraitsDumper* self) { }
    internal static void DestroyWgBuffer(wg* self) { }

    // A std::list is a pointer to its head node; a node is next pointer, previous pointer, value.
    internal static std.rl* BuyStdHeadNode(void* alloc)
    {
        std.rl* head = AllocStdNodes((std.rn*)alloc, 1ul);
        ((std.rl**)head)[0] = head;
        ((std.rl**)head)[1] = head;
        return head;
    }

    internal static void TidyStdList(void* list, void* alloc)
    {
        long* head = *(long**)list;
        for (long* node = (long*)head[0]; node != head;)
        {
            long* next = (long*)node[0];
            Marshal.FreeHGlobal((IntPtr)node);
            node = next;
        }
        Marshal.FreeHGlobal((IntPtr)head);
        *(long*)list = 0L;
    }

    // A vector-like container: first, last, end of storage.
    internal static void TidyStdRt(void* vector)
    {
        long* pointers = (long*)vector;
        Marshal.FreeHGlobal((IntPtr)pointers[0]);
        pointers[0] = pointers[1] = pointers[2] = 0L;
    }

    internal static gt** MoveGtPointers(gt** first, gt** last, gt** dest)
    {
        long bytes = (long)last - (long)first;
        Buffer.MemoryCopy(first, dest, bytes, bytes);
        return dest + (last - first);
    }

    // A container proxy is its container, then its first iterator; an iterator is its proxy, then the next iterator.
    internal static void DetachIterators(std.cs* state)
    {
        long* proxy = *(long**)state;
        for (long* iterator = (long*)proxy[1]; iterator != null; iterator = (long*)iterator[1])
        {
            iterator[0] = 0L;
        }
        proxy[1] = 0L;
    }

    /// <summary>
    /// This throws a managed COMException carrying the HRESULT, whereas the Windows helper throws a
    /// C++ _com_error.
    /// </summary>
    internal static void _com_issue_error(int hr) => throw new COMException(null, hr);

    /// <summary>
    /// Only a BSTR payload is freed, and nothing is returned. Windows' VariantClear also releases
    /// interface pointers and arrays, and it returns an HRESULT.
    /// </summary>
    internal static void VariantClear(tagVARIANT* variant)
    {
        if (*(ushort*)variant == 8)
        {
            Marshal.FreeBSTR(*(IntPtr*)((byte*)variant + 8));
        }
        *(ushort*)variant = 0;
    }

    internal static void ReleaseBstrData(ulong data)
    {
        if (Unreference((long)data))
        {
            Marshal.FreeBSTR(*(IntPtr*)(data + 8ul));
            Marshal.FreeHGlobal((IntPtr)(long)data);
        }
    }

    internal static IntPtr byq, dmd;
}
