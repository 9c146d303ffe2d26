/// <summary>
/// Loads the saved language before the localization system reacts to it.
/// </summary>
public sealed class LocalizationSystems : Feature
{
    public LocalizationSystems(Contexts contexts)
    {
        Add(new LanguageUserDataSystem(contexts));
        Add(new UpdateLocalizationSystem(contexts));
    }
}
