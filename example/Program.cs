// Does the converter's part for a few of Module1's conversions, on input it makes, and prints the results.
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

internal static unsafe class Program
{
    private static void Main()
    {
        foreach (int weight in new[] { -1, 0, 25, 50, 100, 211 })
        {
            Console.WriteLine($"line weight {weight} -> DGN weight {Module1.AsDgnLineWeight(weight)}");
        }

        // A DGN database whose true-colour table holds 0x336699 as colour 256, and a creation context.
        int* database = stackalloc int[] { 1, 0x336699 };
        // Dgn_CreateColor throws when the context pointer is null, so the address of this zeroed
        // long is passed instead.
        long context = 0;
        foreach (uint dgnColor in new[] { 3u, 256u, 0xFFFFFFFFu })
        {
            vdColor color = Module1.Dgn_CreateColor((OdDgDatabase*)database, (ICreateObject*)&context, dgnColor, false);
            Console.WriteLine($"DGN colour {dgnColor} -> index {color.ColorIndex}, true colour {color.TrueColor:X6}, by layer {color.ByLayer}");
        }

        // A drawing context whose first field is its globals handle.
        long globals = 0;
        // The handle must exist before SetGlobalsHandleTarget stores the target behind it.
        Module1.AllocGlobalsHandle((GlobalsHandle*)&globals);
        Module1.SetGlobalsHandleTarget((GlobalsHandle*)&globals, new GlobalsInterRop());
        foreach (double degrees in new[] { 45.0, 90.0, 200.0 })
        {
            // For a 2 by 1 ellipse, tan t = 2 tan(direction), so 45 deg gives atan 2, about
            // 63.4349 deg.
            double angle = Module1.getEllipseSpecialAngle((SaveDrawingContext*)&globals, degrees * Math.PI / 180.0, 2.0, 1.0);
            Console.WriteLine($"2 by 1 ellipse, direction {degrees} deg -> parameter {angle * 180.0 / Math.PI:F4} deg");
        }
        Module1.FreeGlobalsHandle((GlobalsHandle*)&globals);
    }
}
