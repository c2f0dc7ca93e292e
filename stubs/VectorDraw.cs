// Stand-in for the VectorDraw framework, which no package registry serves: only the members that
// Module1 calls, written from those calls.
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    internal class gPoint
    {
        internal double x, y, z;

        internal void SetValue(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    internal class GlobalsInterRop
    {
        /// <summary>
        /// The point of the origin-centred ellipse, major axis on x, that lies in the direction of the angle from the centre.
        /// </summary>
        internal gPoint getEllipsePointOnAngle(double angle, double majorlen, double minorlen)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            double radius = majorlen * minorlen / Math.Sqrt(minorlen * cos * minorlen * cos + majorlen * sin * majorlen * sin);
            gPoint point = new gPoint();
            point.SetValue(radius * cos, radius * sin, 0.0);
            return point;
        }
    }
}

namespace VectorDraw.Professional.Constants
{
    internal enum VdConstFill { VdFillModeSolid, VdFillModeImage }
}

namespace VectorDraw.Professional.vdObjects
{
    internal class vdColor
    {
        internal bool ByBlock { get; set; }
        internal bool ByLayer { get; set; }
        internal bool IsForGround { get; set; }
        internal bool IsBackGround { get; set; }
        internal short ColorIndex { get; set; }
        internal int TrueColor { get; set; }
    }

    internal class vdDocument { }

    internal class vdHatchProperties
    {
        internal Constants.VdConstFill FillMode { get; set; }
    }

    internal interface IvdHatchFigure
    {
        vdHatchProperties HatchProperties { get; }
    }
}

namespace VectorDraw.Professional.vdPrimaries
{
    internal class vdFigure { }
    internal class vdTextstyle { }
}

namespace VectorDraw.Professional.vdFigures
{
    internal class vdCurve : vdPrimaries.vdFigure, vdObjects.IvdHatchFigure
    {
        public vdObjects.vdHatchProperties HatchProperties { get; set; }
    }

    internal class vdLeader { }
    internal class vdMText { }
}

namespace VectorDraw.Professional.vdCollections
{
    internal class vdEntities : List<vdPrimaries.vdFigure>
    {
        internal void AddItem(vdPrimaries.vdFigure figure) => Add(figure);
    }

    internal class vdSelection { }
}

namespace VectorDraw.Professional.Utilities
{
    internal class GlobalUtilities { }
    internal class ReadProxy { }
}
