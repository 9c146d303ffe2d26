/*
 * Delegate notified with the new visibility as one bool.
 */
namespace SRDebugger
{
    public delegate void VisibilityChangedDelegate(bool isVisible);
}
