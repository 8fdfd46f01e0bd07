/*
 * Reads the active Rhino document's absolute tolerance, falling back to 0.01 when there is no
 * active document.
 */
using Rhino;

namespace Melrotix.Carbonscape.Helper
{
    public static class DocHelper
    {
        public static double GetModelTolerance()
        {
            return RhinoDoc.ActiveDoc?.ModelAbsoluteTolerance ?? 0.01;
        }
    }
}
