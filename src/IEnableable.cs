/// <summary>
/// Enable-state contract: a flag, listener add and remove, and callbacks for own and parent
/// changes.
/// </summary>
public interface IEnableable
{
    bool IsEnabled { get; set; }

    void AddEnableEventListeners();
    void RemoveEnableEventListeners();
    void OnEnabledChanged(UiElement uiElement, bool value);
    void OnParentEnabledChanged(UiElement uiElement, bool isEnabled);
}
