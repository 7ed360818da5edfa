/*
 * Checks that a Configuration survives an XmlSerializer round trip through a string, including
 * both lists. It also checks that a limit element holding non-numeric text loads as null instead
 * of failing.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Serialization;
using Xunit;

public class ConfigurationTests
{
    [Fact]
    public void SavedSettingsLoadBackAndBadLimitsReadAsNoLimit()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
        Configuration saved = new Configuration
        {
            CurrentFileName = "sunset.jpg",
            IgnoreFilesList = new List<string> { "a.jpg", "b.jpg" },
            PicasaAlbums = new List<string> { "Holidays" },
            MinWallpaperWidth = 1024,
        };
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, saved);

        Configuration loaded = (Configuration)serializer.Deserialize(new StringReader(writer.ToString()));
        Assert.Equal("sunset.jpg", loaded.CurrentFileName);
        // Assert.Equal compares the lists element by element, so order must survive the round
        // trip.
        Assert.Equal(new[] { "a.jpg", "b.jpg" }, loaded.IgnoreFilesList);
        Assert.Equal(new[] { "Holidays" }, loaded.PicasaAlbums);
        Assert.Equal(1024, loaded.MinWallpaperWidth);
        // The height was never set, so it must come back null.
        Assert.Null(loaded.MinWallpaperHeight);

        // Editing the saved text swaps 1024 for "wide" and leaves the XML valid. Matching up to
        // the closing "<" limits the change to this element's value.
        string bad = writer.ToString().Replace("<MinWallpaperWidth>1024<", "<MinWallpaperWidth>wide<");
        Assert.Null(((Configuration)serializer.Deserialize(new StringReader(bad))).MinWallpaperWidth);
    }
}
