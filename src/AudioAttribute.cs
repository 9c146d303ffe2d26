/*
 * Declares the Entitas context attribute that assigns components to the "Audio" context.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class AudioAttribute : ContextAttribute {

    public AudioAttribute() : base("Audio") {
    }
}
