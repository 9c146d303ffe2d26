/*
 * Exposes the Unity Camera used by the debug camera service.
 */
using UnityEngine;

namespace SRDebugger.Services
{
    public interface IDebugCameraService
    {
        Camera Camera { get; }
    }
}
