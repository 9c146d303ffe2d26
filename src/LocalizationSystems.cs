/*
 * Keeps the app's unique Language component in step with PlayerPrefs and rebuilds the Localization
 * component whenever the language is set or replaced. LanguageUserDataSystem seeds the language at
 * startup. That setting then triggers both reactive systems: one persists the language and one
 * loads its text assets.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class LocalizationSystems : Feature
{
    public LocalizationSystems(Contexts contexts)
    {
        Add(new LanguageUserDataSystem(contexts));
        Add(new UpdateLocalizationSystem(contexts));
    }
}

public sealed class LanguageUserDataSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;

    public LanguageUserDataSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context)
    {
        return context.CreateCollector(AppMatcher.Language);
    }

    protected override bool Filter(AppEntity entity)
    {
        return entity.hasLanguage;
    }
    
    public void Initialize()
    {
        const string playerPrefsKey = "GameKit.Localization.Language";
        // Falls back to the system language's enum name, such as "English", which also names the
        // resource that UpdateLocalizationSystem loads.
        var language = PlayerPrefs.GetString(playerPrefsKey, Application.systemLanguage.ToString());

        _contexts.app.SetLanguage(language);
    }

    protected override void Execute(List<AppEntity> entities)
    {
        const string playerPrefsKey = "GameKit.Localization.Language";
        // Persists the current language, including the one set in Initialize, under the same key
        // it is read from.
        PlayerPrefs.SetString(playerPrefsKey, _contexts.app.language.Value);
    }
}

public sealed class UpdateLocalizationSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;

    public UpdateLocalizationSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context)
    {
        return context.CreateCollector(AppMatcher.Language);
    }

    protected override bool Filter(AppEntity entity)
    {
        return entity.hasLanguage;
    }

    protected override void Execute(List<AppEntity> entities)
    {
        var language = _contexts.app.language.Value;

        var baseTextAsset = Resources.Load<TextAsset>("base");
        // A language without a matching resource yields null, so Localization receives null for
        // the language text.
        var languageTextAsset = Resources.Load<TextAsset>(language);

        _contexts.app.ReplaceLocalization(new Localization(baseTextAsset.text, languageTextAsset?.text));
    }
}
