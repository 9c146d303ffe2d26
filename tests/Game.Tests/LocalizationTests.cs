/*
 * Checks language choice: the system language is used first, a chosen language is saved across
 * restarts, and keys missing in a language fall back to the base text.
 */
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void LanguageFromSystemThenSavedChoiceWithBaseFallback()
    {
        var file = Path.Combine(System.AppContext.BaseDirectory, "Resources", "German.txt");
        // The German file is written next to the test binaries and deleted in finally; it holds
        // only the title and text keys, so other keys use the fallback.
        File.WriteAllText(file, "Gdpr.Title = Datenschutz\r\nGdpr.Text = ${productName} fragt\r\n");
        try
        {
            var c = App.Start("DE", SystemLanguage.French);
            string T(string n) => EngineHost.Find("AppSceneRoot/AppCanvas/GdprPopup/" + n).GetComponent<TextMeshProUGUI>().text;
            Assert.Equal("French", c.app.language.Value);
            Assert.Equal("Your privacy", T("Title"));
            c.app.ReplaceLanguage("German");
            EngineHost.RunFrame();
            Assert.Equal("Datenschutz", T("Title"));

            c = App.Restart("DE");
            Assert.Equal("German", c.app.language.Value);
            Assert.Equal("Datenschutz", T("Title"));
            Assert.Equal("Accept", T("OptInButton/Label"));
            Assert.Equal(Application.productName + " fragt", T("Text"));
            EngineHost.Find("AppSceneRoot/AppCanvas/GdprPopup/Title").GetComponent<UiLabel>().LocalizeTextKey = "No.Such";
            // A key found in no language shows the key itself.
            Assert.Equal("No.Such", T("Title"));
        }
        finally { File.Delete(file); }
    }
}
