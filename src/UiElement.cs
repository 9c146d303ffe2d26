using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the enabled flag for one UI node and passes enabled and theme changes on to sibling
/// components that subscribe to its events.
/// </summary>
public class UiElement : MonoBehaviour, IAnyThemeConfigListener
{
    public delegate void EnabledDelegate(UiElement uiElement, bool isEnabled);
    public delegate void ThemeDelegate(IThemeConfig themeConfig);

    /// <summary>
    /// A shared scratch list for GetTopLevelChildren, which is emptied before it returns. This is
    /// only sound while calls run one at a time on the main thread.
    /// </summary>
    private static readonly List<UiElement> _childBuffer = new List<UiElement>();
    
    private bool _isEnabled = true;
    private ConfigEntity _listener;

    #region Public methods

    public event EnabledDelegate OnEnabledChanged;
    public event EnabledDelegate OnParentEnabledChanged;
    public event ThemeDelegate OnThemeChanged;
    
    public bool IsEnabled
    {
        get { return _isEnabled; }
        set
        {
            // Setting the same value again raises no events.
            if (value != _isEnabled)
            {
                _isEnabled = value;

                if (OnEnabledChanged != null)
                {
                    OnEnabledChanged(this, value);
                }

                // Notify just the top level children, as they will notify their children
                foreach (UiElement child in GetTopLevelChildren(transform))
                {
                    child.ParentEnabledChanged(this, value);
                }
            }
        }
    }

    #endregion

    #region MonoBehaviour methods

    private void OnEnable()
    {
        // One listener entity per enable; OnDisable destroys it, so theme callbacks only reach
        // active elements.
        _listener = Contexts.sharedInstance.config.CreateEntity();
        _listener.AddAnyThemeConfigListener(this);
    }

    private void OnDisable()
    {
        _listener.Destroy();
    }

    #endregion

    #region Listener callbacks

    public void OnAnyThemeConfig(ConfigEntity entity, IThemeConfig value)
    {
        if (OnThemeChanged != null)
        {
            OnThemeChanged(value);
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Raises OnParentEnabledChanged with the parent that changed, not this element, and passes it
    /// on to the top level children.
    /// </summary>
    public void ParentEnabledChanged(UiElement uiElement, bool isEnabled)
    {
        if (OnParentEnabledChanged != null)
        {
            OnParentEnabledChanged(uiElement, isEnabled);
        }

        foreach (UiElement child in GetTopLevelChildren(transform))
        {
            child.ParentEnabledChanged(uiElement, isEnabled);
        }
    }

    #endregion

    #region Static Interface

    /// <summary>
    /// Gets the UiElements attached to the direct children of the given transform. Children without a UiElement are
    /// skipped, and deeper descendants are not included.
    /// </summary>
    public static UiElement[] GetTopLevelChildren(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            UiElement childElement = parent.GetChild(i).GetComponent<UiElement>();
            if (childElement != null)
            {
                _childBuffer.Add(childElement);
            }
        }

        UiElement[] targets = _childBuffer.ToArray();
        _childBuffer.Clear();

        return targets;
    }

    /// <summary>
    /// Returns whether or not the uiElement and all its parents in the hierarchy are enabled. That is, make sure a
    /// component isn't interactable because it is a child of something that's disabled.
    /// </summary>
    public static bool IsEnabledInHierarchy(UiElement uiElement)
    {
        if (!uiElement.IsEnabled)
        {
            return false;
        }

        Transform currTransform = uiElement.transform.parent;
        while (currTransform != null)
        {
            UiElement element = currTransform.GetComponent<UiElement>();
            if (element != null)
            {
                if (!element.IsEnabled)
                    return false;

                currTransform = element.transform.parent;
            }
            else
            {
                // The climb stops at the first ancestor without a UiElement, so elements above
                // that gap do not affect the result.
                return true;
            }
        }

        return true;
    }

    #endregion
}
