#define use_int32
#define use_lines

using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace ClipperLib
{
  using Path = List<IntPoint>;
  using Paths = List<List<IntPoint>>;

  /// <summary>
  /// The boolean operation applied between subject and clip polygons.
  /// </summary>
  public enum ClipType
  { ctIntersection, ctUnion, ctDifference, ctXor };
  /// <summary>
  /// Whether a path is a subject or a clip operand of the clip operation.
  /// </summary>
  public enum PolyType
  { ptSubject, ptClip };
  //By far the most widely used winding rules for polygon filling are
  //EvenOdd & NonZero (GDI, GDI+, XLib, OpenGL, Cairo, AGG, Quartz, SVG, Gr32)
  //Positive & Negative are just special cases of NonZero
  public enum PolyFillType
  { pftEvenOdd, pftNonZero, pftPositive, pftNegative }
  internal enum EdgeSide
  { esLeft, esRight }
  internal enum Direction
  { dRightToLeft, dLeftToRight };
}

namespace ClipperLib
{
  using Path = List<IntPoint>;
  using Paths = List<List<IntPoint>>;

  /// <summary>
  /// How paths are closed or capped when offset: closed as polygons or lines, or open with butt,
  /// square or round ends.
  /// </summary>
  public enum EndType
  {
    etClosedPolygon,
    etClosedLine,
    etOpenButt,
    etOpenSquare,
    etOpenRound,
  };

  /// <summary>
  /// How corners are shaped where offset edges meet.
  /// </summary>
  public enum JoinType
  {
    jtSquare,
    jtRound,
    jtMiter,
  };

}
