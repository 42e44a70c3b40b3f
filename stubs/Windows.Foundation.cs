// Stand-in for the Windows Runtime's Windows.Foundation.TypedEventHandler, which is not on Linux.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
