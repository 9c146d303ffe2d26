/*
 * Groups the audio systems. Feature runs them in the order they are added.
 */
using Entitas;

public sealed class AudioSystems : Feature
{
    public AudioSystems(Contexts contexts)
    {
        // The muted state is loaded and applied before any music or sound is handled.
        Add(new MutedUserDataSystem(contexts));
        Add(new MuteAudioSystem(contexts));
        
        // Stopping is handled before playing within each pass.
        Add(new StopMusicSystem(contexts));
        Add(new PlayMusicSystem(contexts));
        
        Add(new PlayAudioSystem(contexts));
    }
}
