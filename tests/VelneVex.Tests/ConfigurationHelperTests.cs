/*
 * Checks the static lookups that map front ends and system ids to folder names, file extensions,
 * parent ids, game-list defaults and media folders. Most calls are plain lookups.
 * GetFileExtensions, GetParent and IsArcade also read a service system list that Initialize
 * installs as shared static state, so that test resets it in a finally block. The media tests pass
 * GetDefaultMedia's result back into GetNextDefaultMedia and GetDefaultMediaFolder to show that
 * added media pick folders not yet in use.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.FrontEnds.Gamelists;
using JaltevanLibrary2.ScreenScraper.Objects;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;
using Xunit;
using static JaltevanLibrary2.Configuration.FrontEnd;

namespace VelneVex.Tests
{
    public class ConfigurationHelperTests
    {
        [Fact]
        public void FoldersAreFoundExactlyForRetropieAndApproximatelyOtherwise()
        {
            // The Retropie lookup is exact on the folder name: "snes" gives primary id 4, while
            // free text like the next line's label finds nothing and returns null.
            Assert.Equal(4, ConfigurationHelper.LookupSystemFolders(FrontEndType.Retropie, "snes").Primary);
            Assert.Null(ConfigurationHelper.LookupSystemFolders(FrontEndType.Retropie, "super nes games"));
            // ApproximateSystemFolders matches free-form names, so "Super Nintendo" reaches the
            // same id 4 that Retropie's exact "snes" gives.
            Assert.Equal(4, ConfigurationHelper.ApproximateSystemFolders("Super Nintendo").Primary);
            Assert.Equal(1, ConfigurationHelper.ApproximateSystemFolders("Sega Mega Drive").Primary);
            var none = ConfigurationHelper.ApproximateSystemFolders("My holiday pictures");
            // An unmatched name may come back either as null or as a split whose primary id is 0,
            // so both are accepted.
            Assert.True(none == null || none.Primary == 0);
            Assert.Contains("snes", ConfigurationHelper.GetFolderNames(FrontEndType.Retropie, new ConfigurationHelper.SystemSplit(4)));
            // An id with no entry still yields a non-null result for the generic front end.
            Assert.NotNull(ConfigurationHelper.GetFolderNames(FrontEndType.Generic_ROMS, new ConfigurationHelper.SystemSplit(99999)));
        }

        [Fact]
        public void ExtensionsAndParentsComeFromTheServiceListOverTheBuiltInTable()
        {
            try
            {
                // Before Initialize is called below, id 0 sets the out flag and gives a non-empty
                // list, while id 4 clears it and includes .sfc.
                var all = ConfigurationHelper.GetFileExtensions(FrontEndType.Retropie, new ConfigurationHelper.SystemSplit(0), out var allPacked);
                var snes = ConfigurationHelper.GetFileExtensions(FrontEndType.Retropie, new ConfigurationHelper.SystemSplit(4), out var snesPacked);
                Assert.True(allPacked);
                Assert.NotEmpty(all);
                Assert.False(snesPacked);
                Assert.Contains(".sfc", snes);

                // Installs a service list with one entry for id 4; from here on, the lookups for
                // id 4 answer from it rather than from the built-in table.
                ConfigurationHelper.Initialize(new SystemsResponse
                {
                    Response = new SystemsResponse.SystemsList
                    {
                        Systems = new[]
                        {
                            new SystemObject { SystemId = 4, ParentId = 3, Extensions = "abc,DEF", SystemType = "Arcade", Names = new Dictionary<string, string> { { "nom_eu", "Super Nintendo" } } },
                        }
                    }
                });

                // The entry's "abc,DEF" is split on commas, lower-cased and given a leading dot,
                // keeping its order: .abc then .def.
                Assert.Equal(new[] { ".abc", ".def" }, ConfigurationHelper.GetFileExtensions(FrontEndType.Retropie, new ConfigurationHelper.SystemSplit(4), out _));
                // ParentId 3 and SystemType "Arcade" of the same entry feed GetParent and
                // IsArcade.
                Assert.Equal(3, ConfigurationHelper.GetParent(4));
                Assert.True(ConfigurationHelper.IsArcade(4));
            }
            finally
            {
                // Initialize(null) drops the installed list, and the finally block does this even
                // when an assertion above fails, so other tests see the built-in table.
                ConfigurationHelper.Initialize(null);
            }
            // Without the list, id 4's parent is 0 again.
            Assert.Equal(0, ConfigurationHelper.GetParent(4));
        }

        [Fact]
        public void FrontEndDefaultsFollowTheGameListType()
        {
            // Retropie defaults to the gamelist.xml list type, which supports folder scraping; a
            // disabled list does not.
            Assert.Equal(GameList.ListType.GameListXml, ConfigurationHelper.GetGameListFromFrontEnd(FrontEndType.Retropie));
            Assert.True(ConfigurationHelper.HasFolderScrapingSupport(GameList.ListType.GameListXml));
            Assert.False(ConfigurationHelper.HasFolderScrapingSupport(GameList.ListType.Disabled));
            Assert.EndsWith("gamelist.xml", ConfigurationHelper.GetDefaultGameListFullPath(FrontEndType.Retropie, GameList.ListType.GameListXml));
            // The stop requirement depends on the ROM path: a Recalbox network-share path answers
            // true, a local path false.
            Assert.True(ConfigurationHelper.GetDefaultFrontEndStopRequirement(FrontEndType.Recalbox, @"\\RECALBOX\share\roms"));
            Assert.False(ConfigurationHelper.GetDefaultFrontEndStopRequirement(FrontEndType.Recalbox, "/home/me/roms"));
        }

        [Fact]
        public void DefaultMediaAreOnesTheWindowsShowAndAddedMediaTakeFreeFolders()
        {
            foreach (FrontEndType frontend in new[] { FrontEndType.Recalbox, FrontEndType.Retropie, FrontEndType.LaunchBox, FrontEndType.Generic_ROMS })
            {
                var medias = FrontEndHelper.GetDefaultMedia(frontend);
                Assert.NotEmpty(medias);
                // Default media exclude user mixes, TheGamesDB screenshots and image kinds after
                // Marquee in the enum; the next line requires all output folders to differ.
                Assert.DoesNotContain(medias, m => m.Type == Media.MediaType.UserMix || m.Type == Media.MediaType.TheGamesDBScreenshot || m.Image > Media.ImageType.Marquee);
                Assert.Equal(medias.Count, medias.Select(m => m.OutputFolder).Distinct().Count());

                // Given the defaults as already chosen, the next suggested media must use a folder
                // none of them occupies.
                var next = FrontEndHelper.GetNextDefaultMedia(frontend, medias);
                Assert.DoesNotContain(medias, m => m.OutputFolder == next.OutputFolder);
            }
            // With an empty list a screenshot gets its default folder; once a screenshot already
            // uses it, asking again yields a different folder.
            var folder = FrontEndHelper.GetDefaultMediaFolder(FrontEndType.Retropie, Media.MediaType.Image, Media.ImageType.Screenshot, new Collection<Media>());
            var other = FrontEndHelper.GetDefaultMediaFolder(FrontEndType.Retropie, Media.MediaType.Image, Media.ImageType.Screenshot,
                new Collection<Media> { new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = folder } });
            Assert.NotEqual(folder, other);
        }

        [Fact]
        public void GameListNodesGoToLinkedMediaInListOrder()
        {
            var medias = new Collection<Media>
            {
                new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, LinkToNode = true },
                new Media { Type = Media.MediaType.InternalMix, LinkToNode = true },
                new Media { Type = Media.MediaType.Video, LinkToNode = false },
            };

            // Node names follow the position among media with LinkToNode set: the first linked one
            // becomes "image", the second "thumbnail", so the InternalMix at index 1 gets
            // thumbnail.
            Assert.Equal("image", GamelistFactory.GetXmlNode(GameList.ListType.GameListXml, medias, 0));
            Assert.Equal("thumbnail", GamelistFactory.GetXmlNode(GameList.ListType.GameListXml, medias, 1));
            // The video is not linked, so it gets no node; a disabled list gives no node even for
            // a linked index.
            Assert.Null(GamelistFactory.GetXmlNode(GameList.ListType.GameListXml, medias, 2));
            Assert.Null(GamelistFactory.GetXmlNode(GameList.ListType.Disabled, medias, 0));
        }
    }
}
