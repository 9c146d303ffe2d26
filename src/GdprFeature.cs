/*
 * Registers the consent systems, loading stored consent first.
 */
using Entitas;

public sealed class GdprFeature : Feature
{
    public GdprFeature(Contexts contexts)
    {
        // Its Initialize sets the consent, and the next system's collector picks that up.
        Add(new GdprUserDataSystem(contexts));
        Add(new ContinueWithGdprConsentSystem(contexts));
    }
}
