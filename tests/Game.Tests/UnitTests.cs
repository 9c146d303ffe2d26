/*
 * Unit tests of small helpers: RandomService bounds, the country codes LocaleService treats as
 * needing GDPR consent, SRFileUtil byte formatting and recursive delete, and SRDebug service
 * registration.
 */
using System.Collections.Generic;
using System.IO;
using SRDebugger.Services;
using SRF;
using SRF.Service;
using Xunit;

public class UnitTests
{
    [Fact]
    public void RandomRules()
    {
        // A fixed seed of 7 makes the draws repeatable. Over 300 draws, Bool(0) is never true,
        // Bool(1) is always true, Float excludes its upper bound, and Element reaches all three
        // items.
        var r = new RandomService(7);
        var seen = new HashSet<int>();
        for (var n = 0; n < 300; n++)
        {
            Assert.False(r.Bool(0));
            Assert.True(r.Bool(1));
            var f = r.Float(2, 4);
            Assert.True(f >= 2 && f < 4);
            seen.Add(r.Element(new List<int> { 1, 2, 3 }));
        }
        Assert.Equal(3, seen.Count);
        // An empty list throws ArgumentException or a subclass of it.
        Assert.ThrowsAny<System.ArgumentException>(() => r.Element(new List<int>()));
    }

    [Fact]
    public void GdprCountries()
    {
        var l = new LocaleService();
        // Only exact upper-case two-letter codes match; lower case, three-letter codes and null
        // all return false.
        Assert.True(l.NeedsGdprConsent("DE"));
        Assert.True(l.NeedsGdprConsent("GB"));
        Assert.False(l.NeedsGdprConsent("de"));
        Assert.False(l.NeedsGdprConsent("US"));
        Assert.False(l.NeedsGdprConsent("DEU"));
        Assert.False(l.NeedsGdprConsent(null));
    }

    /// <summary>
    /// Units step by 1024 and the sign is kept. For example, -0x180000 is -1.5 × 1048576, shown as
    /// -1.5 MB, and 0x1800000000000000 is 1.5 × 2^60, shown as 1.5 EB. -1023 stays in bytes.
    /// </summary>
    [Theory]
    [InlineData(-1023, "-1023 B")]
    [InlineData(1024, "1 KB")]
    [InlineData(-0x180000, "-1.5 MB")]
    [InlineData(0x60000000, "1.5 GB")]
    [InlineData(0x10000000000, "1 TB")]
    [InlineData(-0x4000000000000, "-1 PB")]
    [InlineData(0x1800000000000000, "1.5 EB")]
    public void BytesReadable(long bytes, string text) => Assert.Equal(text, SRFileUtil.GetBytesReadable(bytes));

    [Fact]
    public void DeletesDirectoryTree()
    {
        var d = Path.Combine(Path.GetTempPath(), "srf-test");
        Directory.CreateDirectory(Path.Combine(d, "sub"));
        File.WriteAllText(Path.Combine(d, "sub", "f"), "x");
        // Deletes the directory together with its subdirectory and file.
        SRFileUtil.DeleteDirectory(d);
        Assert.False(Directory.Exists(d));
        // Deleting a directory that no longer exists throws instead of returning quietly.
        Assert.Throws<DirectoryNotFoundException>(() => SRFileUtil.DeleteDirectory(d));
    }

    [Fact]
    public void DebugServices()
    {
        // After Init, a console service can be resolved, and SRDebug.Instance is the registered
        // IDebugService.
        SRDebug.Init();
        Assert.NotNull(SRServiceManager.GetService<IConsoleService>());
        Assert.NotNull(SRDebug.Instance);
        Assert.Same(SRDebug.Instance, SRServiceManager.GetService<IDebugService>());
    }
}
