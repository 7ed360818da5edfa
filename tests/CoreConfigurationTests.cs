/*
 * Checks that the static Language and InstallPath come from ConfigurationCore.ini in the settings
 * folder. Any real file is moved aside first and restored in finally.
 */
using System.IO;
using Serialization;
using Xunit;

public class CoreConfigurationTests
{
    [Fact]
    public void CoreSettingsAreReadOnceTheFileIsThereAndPastABlankLine()
    {
        string folder = Path.GetDirectoryName(Configuration.ConfigurationFile);
        string file = Path.Combine(folder, "ConfigurationCore.ini");
        string aside = file + ".aside";
        Directory.CreateDirectory(folder);
        if (File.Exists(file))
        {
            File.Move(file, aside);
        }

        try
        {
            // The null read with no file must not stop the file written next from being seen.
            Assert.Null(Configuration.Language);

            // This expects trimmed keys and values, reading past the blank line, and the later
            // "Language=fr=ch" not replacing the first "de".
            File.WriteAllText(file, " Language = de \n\nInstallPath =  /opt/wall \nLanguage=fr=ch\n");
            Assert.Equal("de", Configuration.Language);
            Assert.Equal("/opt/wall", Configuration.InstallPath);
        }
        finally
        {
            File.Delete(file);
            if (File.Exists(aside))
            {
                File.Move(aside, file);
            }
        }
    }
}
