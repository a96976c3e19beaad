/*
 * Holds the application's settings as public fields with defaults: theme, sound, culture, recently
 * used folders, front end, a ScreenScraper account, an all-systems entry and a list of per-system
 * overrides. SortSystems reorders that list in place.
 */
using System;
using System.IO;
using System.Collections.Generic;

using VelneVex.UI.Tools;
using JaltevanLibrary2.Configuration;

namespace VelneVex {
    public class Configuration {
        

        /// <summary>
        /// Compares only the last segment of each entry's games-and-ROMs path, using
        /// culture-sensitive string comparison, so "C:\roms\snes" and "D:\snes" compare equal.
        /// </summary>
        static int CompareSystems(RetroSystemOverride x, RetroSystemOverride y) {
            return Path.GetFileName(((RetroSystem)x).GamesAndRoms.Path).CompareTo(
                Path.GetFileName(((RetroSystem)y).GamesAndRoms.Path));
        }

        public void SortSystems() {
            // List.Sort is not stable, so entries with equal folder names may swap places.
            Systems.Sort(CompareSystems);
        }

        public bool IsConfigured = false;
        public bool Advanced;

        public UIThemeManager Theme = new UIThemeManager();

        public bool Sound = true;

        public string Culture;
        public int SampleSet = 0;

        public class MostRecentUse {
            /// <summary>
            /// Each folder starts as an empty string rather than null.
            /// </summary>
            public string GameAndRomFolder = "";
            public string GamelistFolder = "";
            public string MediaOutputFolder = "";
            public string FrontEndPath = "";
        }

        public MostRecentUse MRU = new MostRecentUse();
        public FrontEnd FrontEnd = new FrontEnd();

        public Account ScreenScraperAccount = new Account();
        public RetroSystem AllSystems = new RetroSystem();

        public List<RetroSystemOverride> Systems = new List<RetroSystemOverride>();
    }
}
