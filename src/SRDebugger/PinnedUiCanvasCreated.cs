/*
 * Delegate handed the RectTransform of a created pinned UI canvas.
 */
using UnityEngine;

namespace SRDebugger
{
    public delegate void PinnedUiCanvasCreated(RectTransform canvasTransform);
}
