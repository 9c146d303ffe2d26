/// <summary>
/// Stores each entity's audio state in the audio context as typed components. Every component has a
/// getter, a has-check, and Add, Replace and Remove methods, all keyed by an index from
/// AudioComponentsLookup. Two of these components hold lists of IAnyMutedListener and
/// IAnyMutedRemovedListener. Their single-listener overloads edit that list and then store it again
/// through Replace. Audio, AudioSource, Music and Volume each wrap one value in Value, while Muted
/// carries no data and is switched on and off through isMuted.
/// </summary>
public sealed class AudioEntity : Entitas.Entity {

    /// <summary>
    /// GetComponent looks up the stored instance by its lookup index and casts it. Check
    /// hasAnyMutedListener first, because the entity has no such component until one is added.
    /// </summary>
    public AnyMutedListenerComponent anyMutedListener { get { return (AnyMutedListenerComponent)GetComponent(AudioComponentsLookup.AnyMutedListener); } }
    public bool hasAnyMutedListener { get { return HasComponent(AudioComponentsLookup.AnyMutedListener); } }

    /// <summary>
    /// AddComponent is for an entity that doesn't have this component yet, and Entitas rejects
    /// adding it twice. Use Replace when the current state is unknown.
    /// </summary>
    public void AddAnyMutedListener(System.Collections.Generic.List<IAnyMutedListener> newValue) {
        var index = AudioComponentsLookup.AnyMutedListener;
        // CreateComponent can return a pooled instance that still holds an old value, so the list
        // is assigned on every call.
        var component = (AnyMutedListenerComponent)CreateComponent(index, typeof(AnyMutedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts a new component instance in place of the current one, or adds it if there is none.
    /// </summary>
    public void ReplaceAnyMutedListener(System.Collections.Generic.List<IAnyMutedListener> newValue) {
        var index = AudioComponentsLookup.AnyMutedListener;
        var component = (AnyMutedListenerComponent)CreateComponent(index, typeof(AnyMutedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyMutedListener() {
        RemoveComponent(AudioComponentsLookup.AnyMutedListener);
    }

    /// <summary>
    /// Creates the list on first use, appends the listener, and sets the same list object again
    /// through Replace. Example: with [A] present, adding B gives [A, B] in a new component.
    /// </summary>
    public void AddAnyMutedListener(IAnyMutedListener value) {
        var list = hasAnyMutedListener
            ? anyMutedListener.value
            : new System.Collections.Generic.List<IAnyMutedListener>();
        list.Add(value);
        ReplaceAnyMutedListener(list);
    }

    /// <summary>
    /// The component must already exist, because the next line reads it. Example: removing A from
    /// [A] empties the list, so the component is removed by default, or kept with an empty list
    /// when removeComponentWhenEmpty is false. Removing a listener that isn't in the list leaves
    /// the list unchanged, but the component is still replaced.
    /// </summary>
    public void RemoveAnyMutedListener(IAnyMutedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyMutedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyMutedListener();
        } else {
            ReplaceAnyMutedListener(list);
        }
    }

    /// <summary>
    /// Works the same way as the AnyMutedListener members, holding a list of
    /// IAnyMutedRemovedListener.
    /// </summary>
    public AnyMutedRemovedListenerComponent anyMutedRemovedListener { get { return (AnyMutedRemovedListenerComponent)GetComponent(AudioComponentsLookup.AnyMutedRemovedListener); } }
    public bool hasAnyMutedRemovedListener { get { return HasComponent(AudioComponentsLookup.AnyMutedRemovedListener); } }

    public void AddAnyMutedRemovedListener(System.Collections.Generic.List<IAnyMutedRemovedListener> newValue) {
        var index = AudioComponentsLookup.AnyMutedRemovedListener;
        var component = (AnyMutedRemovedListenerComponent)CreateComponent(index, typeof(AnyMutedRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyMutedRemovedListener(System.Collections.Generic.List<IAnyMutedRemovedListener> newValue) {
        var index = AudioComponentsLookup.AnyMutedRemovedListener;
        var component = (AnyMutedRemovedListenerComponent)CreateComponent(index, typeof(AnyMutedRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyMutedRemovedListener() {
        RemoveComponent(AudioComponentsLookup.AnyMutedRemovedListener);
    }

    /// <summary>
    /// Same path as the single-listener add above: the list is created on first use and then set
    /// again through Replace.
    /// </summary>
    public void AddAnyMutedRemovedListener(IAnyMutedRemovedListener value) {
        var list = hasAnyMutedRemovedListener
            ? anyMutedRemovedListener.value
            : new System.Collections.Generic.List<IAnyMutedRemovedListener>();
        list.Add(value);
        ReplaceAnyMutedRemovedListener(list);
    }

    /// <summary>
    /// The component must be present. Removing the last entry drops the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveAnyMutedRemovedListener(IAnyMutedRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyMutedRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyMutedRemovedListener();
        } else {
            ReplaceAnyMutedRemovedListener(list);
        }
    }

    /// <summary>
    /// The clip sits in Value. Check hasAudio before reading, since there is no component until
    /// AddAudio or ReplaceAudio runs.
    /// </summary>
    public AudioComponent audio { get { return (AudioComponent)GetComponent(AudioComponentsLookup.Audio); } }
    public bool hasAudio { get { return HasComponent(AudioComponentsLookup.Audio); } }

    public void AddAudio(UnityEngine.AudioClip newValue) {
        var index = AudioComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAudio(UnityEngine.AudioClip newValue) {
        var index = AudioComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAudio() {
        RemoveComponent(AudioComponentsLookup.Audio);
    }

    /// <summary>
    /// Holds a reference to an AudioSource. Replace swaps in a new component rather than changing
    /// the old one.
    /// </summary>
    public AudioSourceComponent audioSource { get { return (AudioSourceComponent)GetComponent(AudioComponentsLookup.AudioSource); } }
    public bool hasAudioSource { get { return HasComponent(AudioComponentsLookup.AudioSource); } }

    public void AddAudioSource(UnityEngine.AudioSource newValue) {
        var index = AudioComponentsLookup.AudioSource;
        var component = (AudioSourceComponent)CreateComponent(index, typeof(AudioSourceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAudioSource(UnityEngine.AudioSource newValue) {
        var index = AudioComponentsLookup.AudioSource;
        var component = (AudioSourceComponent)CreateComponent(index, typeof(AudioSourceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAudioSource() {
        RemoveComponent(AudioComponentsLookup.AudioSource);
    }

    /// <summary>
    /// A clip component kept apart from Audio, so each of the two can be set or removed on its own.
    /// </summary>
    public MusicComponent music { get { return (MusicComponent)GetComponent(AudioComponentsLookup.Music); } }
    public bool hasMusic { get { return HasComponent(AudioComponentsLookup.Music); } }

    public void AddMusic(UnityEngine.AudioClip newValue) {
        var index = AudioComponentsLookup.Music;
        var component = (MusicComponent)CreateComponent(index, typeof(MusicComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMusic(UnityEngine.AudioClip newValue) {
        var index = AudioComponentsLookup.Music;
        var component = (MusicComponent)CreateComponent(index, typeof(MusicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMusic() {
        RemoveComponent(AudioComponentsLookup.Music);
    }

    /// <summary>
    /// This one instance is used only when the Muted pool is empty. Because the component carries
    /// no data, many entities can hold it at once.
    /// </summary>
    static readonly MutedComponent mutedComponent = new MutedComponent();

    /// <summary>
    /// The flag's value is simply whether the Muted component is present.
    /// </summary>
    public bool isMuted {
        get { return HasComponent(AudioComponentsLookup.Muted); }
        set {
            // Acting only on a change means setting the same value twice never adds a component
            // that is present or removes one that is absent.
            if (value != isMuted) {
                var index = AudioComponentsLookup.Muted;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is used first, and the shared static instance only as a
                    // fallback.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : mutedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public VolumeComponent volume { get { return (VolumeComponent)GetComponent(AudioComponentsLookup.Volume); } }
    public bool hasVolume { get { return HasComponent(AudioComponentsLookup.Volume); } }

    /// <summary>
    /// Value is a plain float, and this code enforces no range on it.
    /// </summary>
    public void AddVolume(float newValue) {
        var index = AudioComponentsLookup.Volume;
        var component = (VolumeComponent)CreateComponent(index, typeof(VolumeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVolume(float newValue) {
        var index = AudioComponentsLookup.Volume;
        var component = (VolumeComponent)CreateComponent(index, typeof(VolumeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVolume() {
        RemoveComponent(AudioComponentsLookup.Volume);
    }
}
