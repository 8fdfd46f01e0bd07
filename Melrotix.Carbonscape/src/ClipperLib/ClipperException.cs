/*
 * An exception type that only passes its message to System.Exception.
 */
namespace ClipperLib
{

  internal class ClipperException : System.Exception
  {
    public ClipperException(string description) : base(description) {}
  }

} //end ClipperLib namespace
