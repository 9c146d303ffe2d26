/*
 * Reads the device country from an Android Java class and checks it against a fixed list of
 * two-letter codes that require GDPR consent.
 */
using System;
using UnityEngine;

public class LocaleService
{
    private static readonly string[] GdprCountryCodes =
    {
        "AT",
        "BE",
        "BG",
        "HR",
        "CY",
        "CZ",
        "DK",
        "EE",
        "FI",
        "FR",
        "DE",
        "GR",
        "HU",
        "IE",
        "IT",
        "LV",
        "LT",
        "LU",
        "MT",
        "NL",
        "PL",
        "PT",
        "RO",
        "SK",
        "SI",
        "ES",
        "SE",
        "GB"
    };

    public static LocaleService Instance;
    public string CountryCode()
    {
        return _unityCountryCode();
    }

    public bool NeedsGdprConsent(string countryCode)
    {
        // Exact, case-sensitive match: "FR" returns true, while "fr" and "US" return false.
        return Array.IndexOf(GdprCountryCodes, countryCode) != -1;
    }

    private AndroidJavaObject _localeClass;
    /// <summary>
    /// Created on first use and cached for later calls.
    /// </summary>
    private AndroidJavaObject LocaleClass => _localeClass ?? (_localeClass = new AndroidJavaObject("com.solvivo.gklocale.Locale"));

    private string _unityCountryCode()
    {
        return LocaleClass.CallStatic<string>("GetCountry");
    }
}
