/*
 * Copies the configuration of the system picked in the main window into the controls of its
 * settings tabs, and builds the row of media buttons. ConfigurationToComponents is the entry
 * point. For each tab that the RefreshType flags request, it chooses either the selected system's
 * own settings or the all-systems settings, depending on the override bits. It then calls the
 * matching tab method. Each tab method suspends layout, sets the tab's specific-configuration
 * checkbox and warning label, enables panels by override state, fills the controls and resumes
 * layout. _ComponentRefreshing is true for the whole pass and is reset to false at its end.
 */
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialSkin.Controls.MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        #region Interface update

        /// <summary>
        /// Fills the game list tab from system, which the caller has already resolved to either the
        /// selected system or the all-systems settings. overriden says whether the selected system
        /// overrides the game list section.
        /// </summary>
        private void ConfigurationToGameListTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            // Suspending layout here and resuming it at the end lets the many property changes
            // below trigger one layout pass instead of one per change.
            TabGameList.SuspendLayout();

            // The all-systems entry counts as overridden, so its panels are always editable. Its
            // checkbox is hidden and the warning label is shown instead.
            overriden = overriden || isAllSystem;

            CheckBoxGameListSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxGameListSpecificConfig.Checked = overriden;
            CheckBoxGameListSpecificConfig.Visible = !isAllSystem;
            LabelGameListSpecificConfigWarning.Visible = isAllSystem;

            PanelGameListType.Enabled = overriden;

            RollingButtonGamelist.Selected = (int)system.GameList.Type;
            LabelGamelistTypeMask.Text = RollingButtonGamelist.Text.ToUpperInvariant();
            // The upper-cased mask label shows the list type as text and is visible only outside
            // advanced mode.
            LabelGamelistTypeMask.Visible = !_Manager.Configuration.Advanced;
            // The chained assignment gives all three controls the same Enabled value.
            CheckBoxOptimizeGameFile.Enabled = RollingButtonGamelistBehavior.Enabled = RollingButtonGamelist.Enabled = overriden;

            // From here on, panels also need a list type other than Disabled to be enabled. Their
            // values are still loaded, so they show correctly once the type changes.
            overriden = overriden && system.GameList.Type != GameList.ListType.Disabled;

            CheckBoxOptimizeGameFile.Checked = system.GameList.Optimize;
            RollingButtonGamelistBehavior.Selected = (int)system.GameList.Behavior;

            PanelDestinationFolder.Enabled = overriden;
            EditDestinationFolder.Text = system.GameList.OutputFile;

            bool isXml = system.GameList.Type == GameList.ListType.GameListXml;
            // Folder processing can be edited only for the GameListXml type.
            RollingButtonProcessFoldersDec.Enabled = RollingButtonProcessFoldersInc.Enabled = RollingButtonProcessFolders.Enabled = overriden && isXml;
            RollingButtonProcessFolders.Selected = (int)system.GameList.Folders;

            // Auto-favorite is additionally disabled for the Missing list type.
            PanelAutoFavorite.Enabled = overriden && system.GameList.Type != GameList.ListType.Missing;
            // The rating is clamped to 40..95 and mapped to an index in steps of 5. For example,
            // 40 gives 0, 75 gives 7 and 95 gives 11. A value of 30 clamps to index 0, and 77 also
            // gives 7 because integer division drops the remainder.
            int rating = system.GameList.AutoFavoriteRatingPercent;
            if (rating < 40)
            {
                rating = 40;
            }
            if (rating > 95)
            {
                rating = 95;
            }
            RollingButtonAutoFavoriteRating.Selected = (rating - 40) / 5;

            CheckBoxFavoriteRating.Checked = system.GameList.AutoFavoriteRating;
            CheckBoxFavoriteContainingWords.Checked = system.GameList.AutoFavoriteWords;
            // Word lists are joined with "|", while extension and region lists below are joined
            // with ",".
            EditFavoriteContainingWords.Text = string.Join("|", system.GameList.AutoFavoriteWordList);
            CheckBoxAutoFavoriteTopStaff.Checked = system.GameList.AutoFavoriteTopStaff;
            // The rating controls follow the rating checkbox alone, not the override state.
            ButtonAutoFavoriteRatingInc.Enabled = ButtonAutoFavoriteRatingDec.Enabled = RollingButtonAutoFavoriteRating.Enabled = CheckBoxFavoriteRating.Checked;

            PanelAutoHide.Enabled = overriden;
            CheckBoxHideNonScraped.Checked = system.GameList.AutoHideUnscraped;
            CheckBoxHideContainingWords.Checked = system.GameList.AutoHideWords;
            EditHideContainingWords.Text = string.Join("|", system.GameList.AutoHideWordList);
            CheckBoxAutoHiddenExtention.Checked = system.GameList.AutoHideExtension;
            EditAutoHiddenExtentions.Text = string.Join(",", system.GameList.AutoHideExtensions);

            // This panel is shown only in advanced mode. Its checkboxes are still loaded either
            // way, so the stored flags are displayed faithfully whenever it appears.
            PanelAutoHide2.Visible = _Manager.Configuration.Advanced;
            PanelAutoHide2.Enabled = overriden;
            // Each checkbox mirrors one bit of AutoHideSelection, tested with HasFlag.
            CheckBoxAutoHideRegions.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Regions);
            CheckBoxAutoHideBeta.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Beta);
            CheckBoxAutoHideDemo.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Demo);
            CheckBoxAutoHideAlternate.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Alternate);
            CheckBoxAutoHideBest.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Best);
            CheckBoxAutoHideClone.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Clone);
            CheckBoxAutoHideHack.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Hack);
            CheckBoxAutoHideTranslation.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Translation);
            CheckBoxAutoHideUnlicensed.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Unlicensed);
            CheckBoxAutoHidePrototype.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Prototype);
            CheckBoxAutoHideSupport.Checked = system.GameList.AutoHideSelection.HasFlag(GameList.Selections.Support);
            EditAutoHideRegions.Text = string.Join(",", system.GameList.AutoHideRegions);
            // The region list can be edited only while the Regions flag is checked.
            EditAutoHideRegions.Enabled = CheckBoxAutoHideRegions.Checked;

            PanelAutoExclude.Enabled = overriden;
            CheckBoxExcludeNonScraped.Checked = system.GameList.AutoExcludeUnscraped;
            CheckBoxExcludeContainingWords.Checked = system.GameList.AutoExcludeWords;
            EditExcludeContainingWords.Text = string.Join("|", system.GameList.AutoExcludeWordList);

            // The exclude panels mirror the auto-hide panels above, including advanced-only
            // visibility and the per-flag checkboxes.
            PanelAutoExclude2.Visible = _Manager.Configuration.Advanced;
            PanelAutoExclude2.Enabled = overriden;
            CheckBoxAutoExcludeRegions.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Regions);
            CheckBoxAutoExcludeBeta.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Beta);
            CheckBoxAutoExcludeDemo.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Demo);
            CheckBoxAutoExcludeAlternate.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Alternate);
            CheckBoxAutoExcludeBest.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Best);
            CheckBoxAutoExcludeClone.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Clone);
            CheckBoxAutoExcludeHack.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Hack);
            CheckBoxAutoExcludeTranslation.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Translation);
            CheckBoxAutoExcludeUnlicensed.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Unlicensed);
            CheckBoxAutoExcludePrototype.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Prototype);
            CheckBoxAutoExcludeSupport.Checked = system.GameList.AutoExcludeSelection.HasFlag(GameList.Selections.Support);
            EditAutoExcludeRegions.Text = string.Join(",", system.GameList.AutoExcludeRegions);
            EditAutoExcludeRegions.Enabled = CheckBoxAutoExcludeRegions.Checked;

            TabGameList.ResumeLayout();
        }

        /// <summary>
        /// Fills the metadata tab from system, using the same override and all-systems handling as
        /// the game list tab.
        /// </summary>
        private void ConfigurationToMetaDataTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabMetadata.SuspendLayout();

            overriden = overriden || isAllSystem;

            CheckBoxMetadataSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxMetadataSpecificConfig.Checked = overriden;
            CheckBoxMetadataSpecificConfig.Visible = !isAllSystem;
            LabelMetadataSpecificConfigWarning.Visible = isAllSystem;

            // The chained assignment enables or disables all five panels together.
            PanelTextCaseTitle.Enabled = PanelNameDecorations.Enabled = PanelNameCase.Enabled = PanelDescriptionCase.Enabled = PanelGenreCase.Enabled = overriden;
            // Each case group has three radio buttons. Exactly one is checked when the value is
            // AsIs, Lower or Upper; any other value leaves all three unchecked.
            RadioBoxNameCaseAsIs.Checked = system.MetaData.NameCase == MetaData.Case.AsIs;
            RadioBoxNameCaseLower.Checked = system.MetaData.NameCase == MetaData.Case.Lower;
            RadioBoxNameCaseUpper.Checked = system.MetaData.NameCase == MetaData.Case.Upper;
            RadioBoxDescriptionCaseAsIs.Checked = system.MetaData.DescriptionCase == MetaData.Case.AsIs;
            RadioBoxDescriptionCaseLower.Checked = system.MetaData.DescriptionCase == MetaData.Case.Lower;
            RadioBoxDescriptionCaseUpper.Checked = system.MetaData.DescriptionCase == MetaData.Case.Upper;
            RadioBoxGenreCaseAsIs.Checked = system.MetaData.GenreCase == MetaData.Case.AsIs;
            RadioBoxGenreCaseLower.Checked = system.MetaData.GenreCase == MetaData.Case.Lower;
            RadioBoxGenreCaseUpper.Checked = system.MetaData.GenreCase == MetaData.Case.Upper;

            CheckBoxMoveArticles.Checked = system.MetaData.MoveArticles;
            CheckBoxUseFilenameRegions.Checked = system.MetaData.ExtractRegionFromFileName;
            // The synopsis option is visible only in advanced mode, but its checked state is
            // always loaded.
            CheckBoxDoNotIncludeSynopsis.Visible = _Manager.Configuration.Advanced;
            CheckBoxDoNotIncludeSynopsis.Checked = system.MetaData.NoSynopsis;

            CheckBoxNameDecorationKeepFilenameDecoration.Checked = system.MetaData.KeepFileNameDecorations;
            CheckBoxNameDecorationKeepUndecoratedFilename.Checked = system.MetaData.KeepUndecoratedFileName;
            // Each checkbox mirrors one bit of NameDecorations.
            CheckBoxNameDecorationRegion.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Region);
            CheckBoxNameDecorationBeta.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Beta);
            CheckBoxNameDecorationDemo.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Demo);
            CheckBoxNameDecorationAlternate.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Alternate);
            CheckBoxNameDecorationBest.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Best);
            CheckBoxNameDecorationClone.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Clone);
            CheckBoxNameDecorationHack.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Hack);
            CheckBoxNameDecorationTranslation.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Translation);
            CheckBoxNameDecorationUnlicensed.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Unlicensed);
            CheckBoxNameDecorationPrototype.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Prototype);
            CheckBoxNameDecorationSupport.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.Support);
            CheckBoxNameDecorationCloneType.Checked = system.MetaData.NameDecorations.HasFlag(MetaData.Decorations.CloneType);

            TabMetadata.ResumeLayout();
        }

        /// <summary>
        /// Fills the miscellaneous tab from system, using the same override and all-systems
        /// handling as the other tabs.
        /// </summary>
        private void ConfigurationToMiscellaneousTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabMiscellaneous.SuspendLayout();

            overriden = overriden || isAllSystem;

            CheckBoxMiscellaneousSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxMiscellaneousSpecificConfig.Checked = overriden;
            CheckBoxMiscellaneousSpecificConfig.Visible = !isAllSystem;
            LabelMiscellaneousSpecificConfigWarning.Visible = isAllSystem;

            // The chained assignment enables or disables all four panels together.
            PanelNetwork.Enabled = PanelMethod.Enabled = PanelLogs.Enabled = PanelCountryPreferences.Enabled = overriden;

            // The enum value is used directly as the item index, so the items must stay in enum
            // order.
            RollingButtonMethod.Selected = (int)system.Miscellaneous.Method;

            EditLanguages.Text = string.Join(",", system.Miscellaneous.Languages);
            EditRegions.Text = string.Join(",", system.Miscellaneous.Regions);

            // The loop scans the items from last to first and overwrites index on each match, so
            // it ends at the lowest matching position. With no match, index stays 0 and the first
            // item is selected.
            int index = 0;
            for (int i = RollingButtonClassification.Items.Length; --i >= 0;)
            {
                if (RollingButtonClassification.Items[i] == system.Miscellaneous.Classification)
                {
                    index = i;
                }
            }
            RollingButtonClassification.Selected = index;

            CheckBoxRomRegionFirst.Checked = system.Miscellaneous.RomRegionFirst;
            CheckBoxRegionStrictMode.Visible = _Manager.Configuration.Advanced;
            CheckBoxRegionStrictMode.Checked = system.Miscellaneous.StrictRegionList;

            CheckBoxVerboseLogging.Checked = system.Miscellaneous.VerboseLogs;
            CheckBoxSaveLogs.Checked = system.Miscellaneous.SaveLogs;
            CheckBoxSaveMissing.Checked = system.Miscellaneous.SaveFCRCMissing;

            PanelNetwork.Visible = _Manager.Configuration.Advanced;
            // The retry count is used directly as the selected index.
            RollingButtonHTTPTries.Selected = system.Miscellaneous.HttpMaxRetries;

            // A stored value of 44739242 selects index 16. Any other day count is used directly as
            // the index.
            RollingButtonCacheTTL.Selected = system.Miscellaneous.CacheTTLInDays == 44739242 ? 16 : system.Miscellaneous.CacheTTLInDays;
            // The chained assignment makes this panel both visible and enabled only in advanced
            // mode.
            PanelCacheManagement.Visible = PanelCacheManagement.Enabled = _Manager.Configuration.Advanced;

            PanelResetConfig.Visible = PanelResetConfig.Enabled = _Manager.Configuration.Advanced;

            TabMiscellaneous.ResumeLayout();
        }

        /// <summary>
        /// Replaces the buttons in the inner media panel with one button per media, laid out left
        /// to right. Each button is 350 pixels wide with 4-pixel gaps, so x runs 4, 358, 712 and so
        /// on. Each button is as tall as the outer panel's client area minus 8. Only the first
        /// button starts pushed. Tag keeps the Media so that click handling and
        /// UpdateSelectedMediaButtons can recover it.
        /// </summary>
        private void BuildMediaButtons(RetroSystem system)
        {
            PanelMediaInner.SuspendLayout();
            PanelMediaInner.Controls.Clear();
            // The scroll position is reset before adding buttons so the new row starts at the left
            // edge.
            PanelMediaInner.AutoScrollPosition = new Point(0, 0);

            int xPos = 4;
            bool pushed = true;

            foreach (Media media in system.Medias)
            {
                GetThumbnailFromMedia(media, out Image image, out string name);

                MaterialFlatFlipFlopButton button = new MaterialFlatFlipFlopButton
                {
                    Location = new Point(xPos, 4),
                    Size = new Size(350, PanelMediaOuter.ClientSize.Height - 8),
                    Icon = image,
                    Text = name,
                    Pushed = pushed,
                    Tag = media,
                    Font = SkinManager.ROBOTO_MEDIUM_12
                };
                // Every button shares MediaButtonClick, which tells the buttons apart by the
                // sender.
                button.Click += MediaButtonClick;
                PanelMediaInner.Controls.Add(button);

                // After the first iteration pushed is false, so later buttons start released.
                pushed = false;
                xPos += button.Width + 4;
            }

            PanelMediaInner.ResumeLayout();
        }

        /// <summary>
        /// Fills the media tab from system, using the same override and all-systems handling as the
        /// other tabs, and rebuilds the media buttons. The five panels are suspended outermost
        /// first and resumed in reverse order.
        /// </summary>
        private void ConfigurationToMediaTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabMedia.SuspendLayout();
            PanelScrapedMediaSelector.SuspendLayout();
            PanelMediaDetails.SuspendLayout();
            PanelLinkSelection.SuspendLayout();
            PanelMediaOuter.SuspendLayout();

            overriden = overriden || isAllSystem;

            CheckBoxMediaSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxMediaSpecificConfig.Checked = overriden;
            CheckBoxMediaSpecificConfig.Visible = !isAllSystem;
            LabelMediaSpecificConfigWarning.Visible = isAllSystem;

            PanelScrapedMediaSelector.Enabled = PanelMediaDetails.Enabled = PanelLinkSelection.Enabled = overriden;
            PanelMediaInner.Location = new Point(0, 0);
            // The inner panel is made taller than the outer one by the system horizontal scroll
            // bar height.
            PanelMediaInner.Size = new Size(PanelMediaOuter.Width, PanelMediaOuter.Height + SystemInformation.HorizontalScrollBarHeight);

            // The buttons are built before the editor is filled, and the editor receives the first
            // media to match the initially pushed first button. An empty media list passes null.
            BuildMediaButtons(system);
            FillMediaEditor(system.Medias.Count > 0 ? system.Medias[0] : null);

            PanelMediaOuter.ResumeLayout();
            PanelLinkSelection.ResumeLayout();
            PanelMediaDetails.ResumeLayout();
            PanelScrapedMediaSelector.ResumeLayout();
            TabMedia.ResumeLayout();
        }

        /// <summary>
        /// Sets or clears the given override bits without touching the others. For example, with
        /// GameList and Media set, clearing Media leaves only GameList.
        /// </summary>
        private void SetOverride(RetroSystemOverride system, RetroSystemOverride.Overrides overrides, bool set)
        {
            if (set)
            {
                system.Overriden |= overrides;
            }
            else
            {
                system.Overriden &= ~overrides;
            }
        }

        /// <summary>
        /// Refreshes only the tabs whose flags are present in type.
        /// </summary>
        private void ConfigurationToComponents(RefreshType type)
        {
            _ComponentRefreshing = true;

            RetroSystem allSystems = _Manager.Configuration.AllSystems;
            RetroSystem system = _CurrentSelectedSystem;

            // SystemId 0 marks the all-systems entry. It gets Overrides.None and is never cast;
            // any other system is cast to RetroSystemOverride to read its bits.
            bool isAll = system.SystemId == 0;
            var overriden = isAll ? RetroSystemOverride.Overrides.None : (system as RetroSystemOverride).Overriden;

            if (type.HasFlag(RefreshType.Account))
            {
                ConfigurationToAccountTab();
            }

            if (type.HasFlag(RefreshType.GamesAndRoms))
            {
                // For each section, the source is the selected system when its override bit is set
                // and the all-systems settings otherwise. The same bit is passed on as overriden.
                // This tab also receives the selected system itself.
                ConfigurationToGamesAndRomsTab(system, overriden.HasFlag(RetroSystemOverride.Overrides.GamesAndRoms) ? system : allSystems, isAll, overriden.HasFlag(RetroSystemOverride.Overrides.GamesAndRoms));
            }

            if (type.HasFlag(RefreshType.Gamelist))
            {
                ConfigurationToGameListTab(overriden.HasFlag(RetroSystemOverride.Overrides.GameList) ? system : allSystems, isAll, overriden.HasFlag(RetroSystemOverride.Overrides.GameList));
            }

            // A nonzero AND means type contains some of the Metadata bits.
            if ((type & RefreshType.Metadata) != 0)
            {
                ConfigurationToMetaDataTab(overriden.HasFlag(RetroSystemOverride.Overrides.MetaData) ? system : allSystems, isAll, overriden.HasFlag(RetroSystemOverride.Overrides.MetaData));
            }

            if ((type & RefreshType.Misc) != 0)
            {
                ConfigurationToMiscellaneousTab(overriden.HasFlag(RetroSystemOverride.Overrides.Miscellaneous) ? system : allSystems, isAll, overriden.HasFlag(RetroSystemOverride.Overrides.Miscellaneous));
            }

            if ((type & RefreshType.Media) != 0)
            {
                ConfigurationToMediaTab(overriden.HasFlag(RetroSystemOverride.Overrides.Media) ? system : allSystems, isAll, overriden.HasFlag(RetroSystemOverride.Overrides.Media));
            }

            // Cleared only after every requested tab is filled.
            _ComponentRefreshing = false;
        }

        /// <summary>
        /// Refreshes the icon and text of every pushed media button from the media in its Tag.
        /// Controls that are not flip-flop buttons, or that are not pushed, are skipped.
        /// </summary>
        private void UpdateSelectedMediaButtons()
        {
            String name;
            Image thumbnail;

            foreach (Control control in PanelMediaInner.Controls)
            {
                if (control is MaterialFlatFlipFlopButton button && button.Pushed)
                {
                    GetThumbnailFromMedia((Media)button.Tag, out thumbnail, out name);
                    button.Icon = thumbnail;
                    button.Text = name;
                }
            }
        }
        #endregion
    }
}
