/*
 * Holds the application's settings as public properties with defaults, including last-used
 * folders, per-system overrides and debug settings, and can reorder the per-system list by each
 * system's games folder name.
 */
using JaltevanLibrary2.Configuration;
using VelneVex.UI.Tools;
using System;
using System.Collections.Generic;
using System.IO;

namespace VelneVex
{
    public class Configuration
    {
        public UIThemeManager Theme { get; set; } = new UIThemeManager();

        public bool IsConfigured { get; set; } = false;
        public bool Advanced { get; set; } = false;
        public bool Sound { get; set; } = true;

        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        public string Culture { get; set; }

        public class MostRecentUse
        {
            /// <summary>
            /// Each last-used path starts as an empty string rather than null.
            /// </summary>
            public string GameAndRomFolder { get; set; } = "";
            public string GamelistFolder { get; set; } = "";
            public string MediaOutputFolder { get; set; } = "";
            public string FrontEndPath { get; set; } = "";
        }

        public MostRecentUse MRU { get; set; } = new MostRecentUse();

        public FrontEnd FrontEnd { get; set; } = new FrontEnd();

        public Account ScreenScraperAccount { get; set; } = new Account();

        public RetroSystem AllSystems { get; set; } = new RetroSystem();

        public List<RetroSystemOverride> Systems { get; set; } = new List<RetroSystemOverride>();

        public DebugSettings Debug { get; set; } = new JaltevanLibrary2.Configuration.DebugSettings();

        public int SampleSet { get; set; }

        /// <summary>
        /// Compares only the last segment of each GamesAndRoms.Path with culture-sensitive string
        /// ordering, so "C:\roms\nes" sorts before "D:\snes".
        /// </summary>
        private static int CompareSystems(RetroSystemOverride x, RetroSystemOverride y)
        {
            return Path.GetFileName(x.GamesAndRoms.Path).CompareTo(Path.GetFileName(y.GamesAndRoms.Path));
        }

        /// <summary>
        /// Sorts in place and is unstable, so overrides with equal folder names may swap.
        /// </summary>
        public void SortSystems()
        {
            Systems.Sort(CompareSystems);
        }
    }
}
