/*
 * Fills an integer parameter with one named value per member of enum T.
 */
using System;
using Grasshopper.Kernel.Parameters;

namespace Melrotix.Carbonscape.Helper
{
    public static class EnumParamHelper
    {
        internal static void AddEnumOptionsToParam<T>(Param_Integer param)
        {
            // Labels read "Name (value)", so a member Wall = 2 appears as "Wall (2)". The int cast
            // needs an int-backed enum.
            foreach (int value in Enum.GetValues(typeof(T)))
            {
                string optionName = $"{Enum.GetName(typeof(T), value)} ({value})";
                param.AddNamedValue(optionName, value);
            }
        }
    }
}
