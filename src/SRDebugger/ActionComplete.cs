/*
 * Callback delegate reporting whether an action succeeded, as one bool.
 */
namespace SRDebugger
{
    public delegate void ActionCompleteCallback(bool success);
}
