/*
 * Tests the settings model: a Configuration holding AllSystems defaults and per-system
 * RetroSystemOverride entries. One test round-trips it through System.Text.Json, and one checks
 * that a fresh RetroSystem has no null sections. The last two show how an override relates to
 * AllSystems: it starts as a copy of them, and Combine merges them back, taking a section from the
 * system only when its Overrides flag is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.Json;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using Xunit;

namespace VelneVex.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Builds an id-4 override whose values differ from the AllSystems values the tests set, so
        /// each assertion can tell which side a merged value came from. The constructor already
        /// copies the AllSystems media into Medias, so the video is appended after them.
        /// </summary>
        static RetroSystemOverride MakeSystem(RetroSystem allSystems)
        {
            var system = new RetroSystemOverride(allSystems) { SystemId = 4, UniqueId = Guid.NewGuid() };
            system.GamesAndRoms.Path = "/roms/snes";
            system.GamesAndRoms.FileExtensions = new[] { ".sfc" };
            system.GameList.OutputFile = "/roms/snes/gamelist.xml";
            system.MetaData.NameCase = MetaData.Case.Upper;
            system.Miscellaneous.Method = Miscellaneous.DatabaseMatchingMethod.BY_FOLDER_NAME;
            system.Medias.Add(new Media { Type = Media.MediaType.Video, OutputFolder = "videos" });
            return system;
        }

        [Fact]
        public void SettingsRoundTripThroughJsonWithEnumsAsNumbers()
        {
            var configuration = new Configuration { IsConfigured = true };
            configuration.FrontEnd.Type = FrontEnd.FrontEndType.Retropie;
            configuration.ScreenScraperAccount.Login = "player";
            configuration.AllSystems.Medias.Add(new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Wheel });
            var system = MakeSystem(configuration.AllSystems);
            system.Overriden = RetroSystemOverride.Overrides.MetaData | RetroSystemOverride.Overrides.EXTENSIONS;
            system.GameList.AutoHideSelection = GameList.Selections.Beta | GameList.Selections.Hack;
            configuration.Systems.Add(system);

            // Serialize and Deserialize use default options, so any special handling has to come
            // from the types themselves.
            var json = JsonSerializer.Serialize(configuration);
            var loaded = JsonSerializer.Deserialize<Configuration>(json);

            // At least one Type property is written as the number 1, showing that enums are stored
            // as numbers rather than names.
            Assert.Contains("\"Type\":1", json);
            Assert.True(loaded.IsConfigured);
            Assert.Equal(FrontEnd.FrontEndType.Retropie, loaded.FrontEnd.Type);
            Assert.Equal("player", loaded.ScreenScraperAccount.Login);
            Assert.Equal(Media.ImageType.Wheel, Assert.Single(loaded.AllSystems.Medias).Image);
            var back = Assert.Single(loaded.Systems);
            Assert.Equal(system.UniqueId, back.UniqueId);
            // Flag combinations such as Overriden and AutoHideSelection must come back as the same
            // bit sets.
            Assert.Equal(system.Overriden, back.Overriden);
            Assert.Equal(new[] { ".sfc" }, back.GamesAndRoms.FileExtensions);
            Assert.Equal(GameList.Selections.Beta | GameList.Selections.Hack, back.GameList.AutoHideSelection);
            Assert.Equal(MetaData.Case.Upper, back.MetaData.NameCase);
            // There are two media: the wheel copied from AllSystems when the override was built,
            // then the video MakeSystem added, in that order.
            Assert.Equal(2, back.Medias.Count);
            Assert.Equal(Media.MediaType.Video, back.Medias[1].Type);
        }

        [Fact]
        public void NewSettingsHaveNoNullSections()
        {
            // A fresh RetroSystem must hand out empty collections rather than nulls, and numeric
            // defaults inside the ranges asserted below.
            var system = new RetroSystem();

            Assert.NotNull(system.GamesAndRoms.FileExtensions);
            Assert.NotNull(system.GameList.AutoHideRegions);
            Assert.NotNull(system.GameList.AutoExcludeWordList);
            Assert.NotNull(system.Miscellaneous.Regions);
            Assert.Empty(system.Medias);
            Assert.InRange(system.Miscellaneous.HttpMaxRetries, 0, 5);
            Assert.InRange(system.Miscellaneous.CacheTTLInDays, 0, 15);
            Assert.InRange(system.GameList.AutoFavoriteRatingPercent, 40, 95);
        }

        [Fact]
        public void OverrideStartsFromACopyOfTheAllSystemsSettings()
        {
            var allSystems = new RetroSystem();
            allSystems.Medias.Add(new Media { OutputFolder = "images" });
            // The override's copy is deep enough that changing a media entry or a GameList flag on
            // it leaves the AllSystems objects untouched.
            var system = new RetroSystemOverride(allSystems);

            system.Medias[0].OutputFolder = "own";
            system.GameList.Optimize = true;

            Assert.Equal("images", allSystems.Medias[0].OutputFolder);
            Assert.False(allSystems.GameList.Optimize);
        }

        [Fact]
        public void CombineTakesOverriddenSectionsFromTheSystemAndTheRestFromAllSystems()
        {
            var allSystems = new RetroSystem();
            allSystems.GamesAndRoms.Path = "/roms";
            allSystems.GamesAndRoms.FileExtensions = new[] { ".zip" };
            allSystems.MetaData.NameCase = MetaData.Case.Lower;
            allSystems.Miscellaneous.Method = Miscellaneous.DatabaseMatchingMethod.BY_CRC;
            allSystems.Medias.Add(new Media { Type = Media.MediaType.Manual });
            var system = MakeSystem(allSystems);
            system.MetaData.NameDecorations = MetaData.Decorations.ORIGINAL_NAME;
            // Only GameList and DECORATION are flagged, so OutputFile and NameDecorations come
            // from the system, while extensions, matching method and media come from AllSystems.
            system.Overriden = RetroSystemOverride.Overrides.GameList | RetroSystemOverride.Overrides.DECORATION;

            var combined = system.Combine(allSystems);

            Assert.Equal(system.UniqueId, combined.UniqueId);
            Assert.Equal(4, combined.SystemId);
            // The ROM path and the ids come from the system even though no flag set here covers
            // them.
            Assert.Equal("/roms/snes", combined.GamesAndRoms.Path);
            // Extensions fall back to AllSystems' .zip because EXTENSIONS is not flagged yet.
            // NameCase stays Lower because only DECORATION is flagged, not the whole MetaData
            // section.
            Assert.Equal(new[] { ".zip" }, combined.GamesAndRoms.FileExtensions);
            Assert.Equal("/roms/snes/gamelist.xml", combined.GameList.OutputFile);
            Assert.Equal(MetaData.Case.Lower, combined.MetaData.NameCase);
            Assert.Equal(MetaData.Decorations.ORIGINAL_NAME, combined.MetaData.NameDecorations);
            Assert.Equal(Miscellaneous.DatabaseMatchingMethod.BY_CRC, combined.Miscellaneous.Method);
            // Without the Media flag, the merged list is AllSystems' single manual, not the
            // override's two entries.
            Assert.Equal(Media.MediaType.Manual, Assert.Single(combined.Medias).Type);

            // Adding EXTENSIONS, Media and MATCHING_METHOD switches those three to the system's
            // values; the merged media list becomes the override's own, whose second entry is the
            // video.
            system.Overriden |= RetroSystemOverride.Overrides.EXTENSIONS | RetroSystemOverride.Overrides.Media | RetroSystemOverride.Overrides.MATCHING_METHOD;
            combined = system.Combine(allSystems);

            Assert.Equal(new[] { ".sfc" }, combined.GamesAndRoms.FileExtensions);
            Assert.Equal(Miscellaneous.DatabaseMatchingMethod.BY_FOLDER_NAME, combined.Miscellaneous.Method);
            Assert.Equal(Media.MediaType.Video, combined.Medias[1].Type);
        }
    }
}
