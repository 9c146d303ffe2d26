/// <summary>
/// Feature that runs the cleanup destroying Audio-tagged entities in the audio context.
/// </summary>
public sealed class AudioCleanupSystems : Feature {

    public AudioCleanupSystems(Contexts contexts) {
        Add(new DestroyAudioAudioSystem(contexts));
    }
}
