/*
 * Checks that the wallpaper call returns true for an existing file, here an empty temp file, and
 * false for a missing path, then deletes the temp file.
 */
using System.IO;
using Xunit;

public class SystemParametersNativeTests
{
    [Fact]
    public void WallpaperIsTakenOnlyFromAFileThatExists()
    {
        string picture = Path.GetTempFileName();
        try
        {
            Assert.True(SystemParametersNative.SystemParametersInfo(20, 0, picture, 3));
            Assert.False(SystemParametersNative.SystemParametersInfo(20, 0, picture + ".missing", 3));
        }
        finally
        {
            File.Delete(picture);
        }
    }
}
