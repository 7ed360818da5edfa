/*
 * Holds the program's settings as public instance properties, which XmlSerializer can write to and
 * read from XML, and exposes fixed file paths as static properties. All static paths are built
 * inside one machine-wide application data folder, which is computed once and cached. Language and
 * InstallPath are not part of the XML; they are read from a separate key=value file the first time
 * they are found empty. The nullable minimum wallpaper size is carried in XML through string
 * properties, so blank or non-numeric text reads back as null.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;

namespace Serialization
{
    [Serializable]
    public class Configuration
    {
        #region Fields

        /// <summary>
        /// Cached folder path, filled on the first read of ApplicationDataFolder and reused
        /// afterwards.
        /// </summary>
        private static string mApplicationDataFolder;

        /// <summary>
        /// Set only by ReadCoreConfiguration; it stays null if the file lacks the key or cannot be
        /// read, so each Language read tries the file again.
        /// </summary>
        private static string mLanguage;
        private static string mInstallPath;
        
        #endregion

        public string Path { get; set; }
        public int Period { get; set; }
        public int CustomYears { get; set; }
        public int CustomMonths { get; set; }
        public int CustomWeeks { get; set; }
        public int CustomDays { get; set; }
        public int Mode { get; set; }
        public int FileNumber { get; set; }
        public DateTime Time { get; set; }
        public string CurrentFileName { get; set; }
        public List<string> IgnoreFilesList { get; set; }
        public bool ChangeWhenPeriodStarts { get; set; }
        public bool FitToScreenSize { get; set; }
		
        /// <summary>
        /// Left out of the XML; MinWallpaperWidthString writes and reads this value under the
        /// element name MinWallpaperWidth.
        /// </summary>
        [XmlIgnore()]
        public int? MinWallpaperWidth { get; set; }
		
        [XmlElement("MinWallpaperWidth")]
        public string MinWallpaperWidthString
        {
            get
            {
                // A null width yields an empty string, which the setter turns back into null.
                return MinWallpaperWidth.ToString();
            }
            set
            {
                int result;

                // Text that is not a whole number, such as "" or "abc", clears the limit, while
                // "1024" sets it to 1024.
                if (Int32.TryParse(value, out result))
                {
                    MinWallpaperWidth = result;
                }
                else
                {
                    MinWallpaperWidth = null;
                }
            }
        }

		
        /// <summary>
        /// Left out of the XML; MinWallpaperHeightString carries it the same way as the width.
        /// </summary>
        [XmlIgnore()]
        public int? MinWallpaperHeight { get; set; }
		
        [XmlElement("MinWallpaperHeight")]
        public string MinWallpaperHeightString
        {
            get
            {
                return MinWallpaperHeight.ToString();
            }
            set
            {
                int result;

                if (Int32.TryParse(value, out result))
                {
                    MinWallpaperHeight = result;
                }
                else
                {
                    MinWallpaperHeight = null;
                }
            }
        }

        #region Google Picasa Web Configuration
        public bool UsePicasaWeb { get; set; }
        public string PicasaAccessToken { get; set; }
        public string PicasaRefreshToken { get; set; }
        public List<string> PicasaAlbums { get; set; }
        public int PicasaMode { get; set; }
        public int PicasaPhotoNumber { get; set; }
        public string PicasaPhotoName { get; set; }
        public string PicasaPhotoUrl { get; set; }
        public string PicasaPhotoEditUrl { get; set; }




        #endregion


        /// <summary>
        /// Static, so XmlSerializer leaves it out; like the other paths, it sits in
        /// ApplicationDataFolder.
        /// </summary>
        public static string ConfigurationFile
        {
            get { return System.IO.Path.Combine(ApplicationDataFolder, "Configuration.xml"); }
        }

        public static string OriginalFile
        {
            get { return System.IO.Path.Combine(ApplicationDataFolder, "OriginalFile.jpg"); }
        }

        public static string WallpaperFile
        {
            get { return System.IO.Path.Combine(ApplicationDataFolder, "Wallpaper.jpg"); }
        }

        public static string Language
        {
            get
            {
                // Empty counts as unread, so a file line such as "Language=" makes every access
                // read the file again.
                if (string.IsNullOrEmpty(mLanguage))
                {
                    ReadCoreConfiguration();
                }

                return mLanguage;
            }
        }

        public static string InstallPath
        {
            get
            {
                if (string.IsNullOrEmpty(mInstallPath))
                {
                    // One read fills both fields, so after Language has loaded, InstallPath is
                    // usually already cached.
                    ReadCoreConfiguration();
                }

                return mInstallPath;
            }
        }

        // This function is called by Language and InstallPath which both need the
        // same data so that they can instantiate their string fields.
        private static void ReadCoreConfiguration()
        {
            // Any failure, such as a missing file, is swallowed and leaves both fields as they
            // were.
            try
            {
                using (TextReader reader = File.OpenText(CoreConfigurationPath))
                {
                    string line;
                    // Reads to the end of the file; a blank line is skipped below like any other
                    // line without exactly one '='.
                    while ((line = reader.ReadLine()) != null)
                    {
                        // "Language = en" splits into two parts that are trimmed below, but a
                        // value containing '=' gives three parts and the line is skipped.
                        string[] parts = line.Split('=');
                        if (parts.Length != 2) continue;
						
                        string token = parts[0].Trim();
						
                        // Keys match case-sensitively and unknown keys are ignored; if a key
                        // repeats, its last value wins.
                        if (token == "InstallPath")
                        {
                            mInstallPath = parts[1].Trim();
                        }
                        else if (token == "Language")
                        {
                            mLanguage = parts[1].Trim();
                        }
                    }
                }
            }
            catch
            {
            }
            
        }



        private static string CoreConfigurationPath
        {
            get
            {
                return System.IO.Path.Combine(ApplicationDataFolder, "ConfigurationCore.ini");
            }
        }

        private static string ApplicationDataFolder
        {
            get
            {
                if (!string.IsNullOrEmpty(mApplicationDataFolder))
                {
                    return mApplicationDataFolder;
                }

                // Joins the machine-wide CommonApplicationData folder with "Wallpaper Factory";
                // this code does not create the folder.
                mApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Wallpaper Factory");
                return mApplicationDataFolder;
            }
        }
    }
}
