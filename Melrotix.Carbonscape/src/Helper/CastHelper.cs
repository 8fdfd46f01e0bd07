/*
 * Internal class with no members beyond an empty public constructor.
 */
namespace Melrotix.Carbonscape.Helper
{
    internal class CastHelper
    {
        public CastHelper() { }
    }
}
