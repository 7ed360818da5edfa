/*
 * Saves a picture path and optional minimum size limits to the XML settings file, then asks the
 * desktop to use the picture as wallpaper. It prints the core settings, loads any existing
 * settings file with XmlSerializer, overwrites the file name and both limits from the arguments,
 * and writes the whole object back. Only after that does it make the wallpaper call, whose result
 * sets the exit code.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Serialization;

/// <summary>
/// Uses the settings and the wallpaper call as the rest of the program would:
/// Example.exe PICTURE [MIN_WIDTH [MIN_HEIGHT]]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: Example.exe PICTURE [MIN_WIDTH [MIN_HEIGHT]]");
            // Exit codes are 2 for missing arguments, 1 when the wallpaper call returns false and
            // 0 when it returns true.
            return 2;
        }

        Console.WriteLine("Language: " + Configuration.Language);
        Console.WriteLine("InstallPath: " + Configuration.InstallPath);

        XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
        // This default object is kept when no settings file exists yet, so a first run still
        // writes one.
        Configuration configuration = new Configuration();
        if (File.Exists(Configuration.ConfigurationFile))
        {
            using (Stream stream = File.OpenRead(Configuration.ConfigurationFile))
            {
                configuration = (Configuration)serializer.Deserialize(stream);
            }

            Console.WriteLine("Loaded: CurrentFileName={0}, MinWallpaperWidth={1}, MinWallpaperHeight={2}",
                configuration.CurrentFileName, configuration.MinWallpaperWidth, configuration.MinWallpaperHeight);
        }

        configuration.CurrentFileName = args[0];
        // An omitted argument sets that string to null instead of keeping the loaded value. For
        // example, "Example.exe pic.jpg 800" sets both height strings' source to null, whatever
        // height the file held.
        configuration.MinWallpaperWidthString = args.Length > 1 ? args[1] : null;
        configuration.MinWallpaperHeightString = args.Length > 2 ? args[2] : null;
        // File.Create does not make missing folders, and CreateDirectory does nothing if the
        // folder already exists.
        Directory.CreateDirectory(Path.GetDirectoryName(Configuration.ConfigurationFile));
        using (Stream stream = File.Create(Configuration.ConfigurationFile))
        {
            serializer.Serialize(stream, configuration);
        }

        Console.WriteLine("Saved to " + Configuration.ConfigurationFile);

        // This runs after saving, so the chosen picture is recorded even when the desktop refuses
        // it.
        bool taken = SystemParametersNative.SystemParametersInfo(20, 0, args[0], 3);
        Console.WriteLine(taken ? "The desktop took the wallpaper." : "The desktop refused the wallpaper.");
        return taken ? 0 : 1;
    }
}
