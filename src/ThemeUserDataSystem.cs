using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Restores the theme id at start-up and, on every change, saves it and puts the theme config of
/// that id and its music in place.
/// </summary>
public sealed class ThemeUserDataSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public ThemeUserDataSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.Theme);

    protected override bool Filter(AppEntity entity) => entity.hasTheme;

    /// <summary>
    /// Without a saved id the current theme, the first one AppController was given, is kept.
    /// </summary>
    public void Initialize()
    {
        string themeId = PlayerPrefs.GetString("GameKit.Theme.Id", _contexts.config.theme.Id);
        _contexts.app.SetTheme(themeId);
    }

    protected override void Execute(List<AppEntity> entities)
    {
        string themeId = _contexts.app.theme.Value;
        PlayerPrefs.SetString("GameKit.Theme.Id", themeId);

        // The id must name one of the themes AppController was given.
        IThemeConfig themeConfig = Array.Find(AppController.ThemeConfigs, config => config.Id == themeId);
        _contexts.config.ReplaceThemeConfig(themeConfig);
        _contexts.audio.ReplaceMusic(themeConfig.Music);
    }
}
