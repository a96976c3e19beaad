/*
 * Copies a system's stored settings into the controls of the main window's game list, metadata,
 * miscellaneous and media tabs. ConfigurationToComponents is the entry point. For each tab it asks
 * for, it reads the current system's override flags and passes either that system or the
 * all-systems configuration to the matching ConfigurationTo...Tab method, with two flags: whether
 * this is the all-systems entry, and whether the override is on. Each tab method wraps its updates
 * in SuspendLayout/ResumeLayout, sets the "specific config" checkbox, enables or disables panels,
 * and loads the values. The media tab also rebuilds a horizontal row of flip-flop buttons, one per
 * media entry. UpdateSelectedMediaButtons later refreshes the icon and text of the pushed buttons.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.Scraping.ScreenScraper;
using VelneVex.Logging;
using VelneVex.UI.Dialogs;

namespace VelneVex.UI.Windows
{
  public sealed partial class MainWindow
    {
        /// <summary>
        /// Fills the game list tab from the given source system; the source is already the
        /// all-systems entry when the system has no game list override.
        /// </summary>
        private void ConfigurationToGameListTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabGameList.SuspendLayout();

            // Controls are editable only when the system has its own game list settings or is the
            // all-systems entry itself; otherwise the inherited values are shown greyed out.
            bool configGameListEnabled = overriden || isAllSystem;

            CheckBoxGameListSpecificConfig.Text = GetUseSpecificConfigText(); //reset text if changed language
            CheckBoxGameListSpecificConfig.Checked = configGameListEnabled;
            // The all-systems entry has nothing to override, so the checkbox is hidden there and a
            // warning label is shown in its place.
            CheckBoxGameListSpecificConfig.Visible = !isAllSystem;
            LabelGameListSpecificConfigWarning.Visible = isAllSystem;

            PanelGameListType.Enabled = configGameListEnabled;

            // The enum value is used directly as the rolling button index, so the button's item
            // order must match the ListType order.
            RollingButtonGamelist.Selected = (int)system.GameList.Type;
            // Outside Advanced mode the label, showing the chosen type in upper case, is made
            // visible.
            LabelGamelistTypeMask.Text = RollingButtonGamelist.Text.ToUpperInvariant();
            LabelGamelistTypeMask.Visible = !_Manager.Configuration.Advanced;
            // These three controls stay enabled even when the type is Disable, so the user can
            // still switch the list back on.
            RollingButtonGamelist.Enabled = CheckBoxOptimizeGameFile.Enabled = RollingButtonGamelistBehavior.Enabled = configGameListEnabled;

            // From here on a Disable list type also greys out the remaining panels, while their
            // values are still loaded below.
            configGameListEnabled = configGameListEnabled && system.GameList.Type != JaltevanLibrary2.Configuration.System.GameList.ListType.Disable;

            CheckBoxOptimizeGameFile.Checked = system.GameList.Optimize;
            RollingButtonGamelistBehavior.Selected = (int)system.GameList.Behavior;

            PanelDestinationFolder.Enabled = configGameListEnabled;
            EditDestinationFolder.Text = system.GameList.OutputFile;

            bool xmlType = system.GameList.Type == JaltevanLibrary2.Configuration.System.GameList.ListType.XML;
            // Folder processing applies only to the XML list type; the two step buttons follow the
            // same rule.
            RollingButtonProcessFolders.Enabled = RollingButtonProcessFoldersInc.Enabled = RollingButtonProcessFoldersDec.Enabled = configGameListEnabled && xmlType;
            RollingButtonProcessFolders.Selected = (int)system.GameList.Folders;

            // Auto-favorite is unavailable for the EmulationStationCFG list type.
            PanelAutoFavorite.Enabled = configGameListEnabled && system.GameList.Type != JaltevanLibrary2.Configuration.System.GameList.ListType.EmulationStationCFG;
            // The percentage is clamped to 40..95 and mapped to an index in steps of 5. For
            // example, 73 gives (73-40)/5 = 6 by integer division, which is 70%. A stored 30
            // becomes 40, index 0, and a stored 100 becomes 95, index 11.
            var percent = system.GameList.AutoFavoriteRatingPercent;
            if (percent < 40)
                percent = 40;
            if (percent > 95)
                percent = 95;
            RollingButtonAutoFavoriteRating.Selected = (percent - 40) / 5;
            CheckBoxFavoriteRating.Checked = system.GameList.AutoFavoriteRating;
            CheckBoxFavoriteContainingWords.Checked = system.GameList.AutoFavoriteWords;
            // Word lists are shown separated by '|', while the extension and region lists below
            // use ','.
            EditFavoriteContainingWords.Text = string.Join("|", system.GameList.AutoFavoriteWordList);
            CheckBoxAutoFavoriteTopStaff.Checked = system.GameList.AutoFavoriteTopStaff;
            // The rating controls follow the checkbox state just loaded; they sit inside
            // PanelAutoFavorite, so a disabled panel still greys them out.
            RollingButtonAutoFavoriteRating.Enabled = ButtonAutoFavoriteRatingInc.Enabled = ButtonAutoFavoriteRatingDec.Enabled = CheckBoxFavoriteRating.Checked;

            PanelAutoHide.Enabled = configGameListEnabled;
            CheckBoxHideNonScraped.Checked = system.GameList.AutoHideUnscraped;
            CheckBoxHideContainingWords.Checked = system.GameList.AutoHideWords;
            EditHideContainingWords.Text = string.Join("|", system.GameList.AutoHideWordList);

            CheckBoxAutoHiddenExtention.Checked = system.GameList.AutoHideExtension;
            EditAutoHiddenExtentions.Text = string.Join(",", system.GameList.AutoHideExtensions);

            // The classification panel is shown only in Advanced mode, but its checkboxes are
            // filled either way.
            PanelAutoHide2.Visible = _Manager.Configuration.Advanced;
            PanelAutoHide2.Enabled = configGameListEnabled;
            // Each checkbox is checked when its classification bit is set in the AutoHideSelection
            // flag mask; other bits do not affect it.
            CheckBoxAutoHideRegions.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Regions) != 0);
            CheckBoxAutoHideBeta.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Beta) != 0);
            CheckBoxAutoHideDemo.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Demo) != 0);
            CheckBoxAutoHideAlternate.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Alternate) != 0);
            CheckBoxAutoHideBest.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Best) != 0);
            CheckBoxAutoHideClone.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Clone) != 0);
            CheckBoxAutoHideHack.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Hack) != 0);
            CheckBoxAutoHideTranslation.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Translation) != 0);
            CheckBoxAutoHideUnlicensed.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Unlicensed) != 0);
            CheckBoxAutoHidePrototype.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Prototype) != 0);
            CheckBoxAutoHideSupport.Checked = ((system.GameList.AutoHideSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Support) != 0);
            EditAutoHideRegions.Text = string.Join(",", system.GameList.AutoHideRegions);
            // The region list can be edited only while region hiding is checked.
            EditAutoHideRegions.Enabled = CheckBoxAutoHideRegions.Checked;

            // The exclude section follows the same pattern as the hide section, reading from the
            // AutoExclude settings.
            PanelAutoExclude.Enabled = configGameListEnabled;
            CheckBoxExcludeNonScraped.Checked = system.GameList.AutoExcludeUnscraped;
            CheckBoxExcludeContainingWords.Checked = system.GameList.AutoExcludeWords;
            EditExcludeContainingWords.Text = string.Join("|", system.GameList.AutoExcludeWordList);

            PanelAutoExclude2.Visible = _Manager.Configuration.Advanced;
            PanelAutoExclude2.Enabled = configGameListEnabled;
            CheckBoxAutoExcludeRegions.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Regions) != 0);
            CheckBoxAutoExcludeBeta.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Beta) != 0);
            CheckBoxAutoExcludeDemo.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Demo) != 0);
            CheckBoxAutoExcludeAlternate.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Alternate) != 0);
            CheckBoxAutoExcludeBest.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Best) != 0);
            CheckBoxAutoExcludeClone.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Clone) != 0);
            CheckBoxAutoExcludeHack.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Hack) != 0);
            CheckBoxAutoExcludeTranslation.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Translation) != 0);
            CheckBoxAutoExcludeUnlicensed.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Unlicensed) != 0);
            CheckBoxAutoExcludePrototype.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Prototype) != 0);
            CheckBoxAutoExcludeSupport.Checked = ((system.GameList.AutoExcludeSelection & JaltevanLibrary2.Configuration.System.GameList.ROMClassification.Support) != 0);
            EditAutoExcludeRegions.Text = string.Join(",", system.GameList.AutoExcludeRegions);
            EditAutoExcludeRegions.Enabled = CheckBoxAutoExcludeRegions.Checked;

            TabGameList.ResumeLayout();
        }

        /// <summary>
        /// Fills the metadata tab from the given source system, using the same enable rules as the
        /// game list tab.
        /// </summary>
        private void ConfigurationToMetaDataTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabMetadata.SuspendLayout();

            // True for a system with its own metadata settings or for the all-systems entry.
            bool configMetaDataEnabled = overriden || isAllSystem;

            CheckBoxMetadataSpecificConfig.Text = GetUseSpecificConfigText(); //reset text if changed language
            CheckBoxMetadataSpecificConfig.Checked = configMetaDataEnabled;
            CheckBoxMetadataSpecificConfig.Visible = !isAllSystem;
            LabelMetadataSpecificConfigWarning.Visible = isAllSystem;
  
            // The text case panels and the name decoration panel share one enabled state.
            PanelTextCaseTitle.Enabled = PanelNameDecorations.Enabled = PanelNameCase.Enabled = PanelDescriptionCase.Enabled = PanelGenreCase.Enabled = configMetaDataEnabled;
            // Within each group of three radio buttons, the one whose case value equals the stored
            // value is checked.
            RadioBoxNameCaseAsIs.Checked = system.MetaData.NameCase == JaltevanLibrary2.Configuration.System.MetaData.Case.AsIs;
            RadioBoxNameCaseLower.Checked = system.MetaData.NameCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToLower;
            RadioBoxNameCaseUpper.Checked = system.MetaData.NameCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToUpper;
            RadioBoxDescriptionCaseAsIs.Checked = system.MetaData.DescriptionCase == JaltevanLibrary2.Configuration.System.MetaData.Case.AsIs;
            RadioBoxDescriptionCaseLower.Checked = system.MetaData.DescriptionCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToLower;
            RadioBoxDescriptionCaseUpper.Checked = system.MetaData.DescriptionCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToUpper;
            RadioBoxGenreCaseAsIs.Checked = system.MetaData.GenreCase == JaltevanLibrary2.Configuration.System.MetaData.Case.AsIs;
            RadioBoxGenreCaseLower.Checked = system.MetaData.GenreCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToLower;
            RadioBoxGenreCaseUpper.Checked = system.MetaData.GenreCase == JaltevanLibrary2.Configuration.System.MetaData.Case.ToUpper;
            CheckBoxMoveArticles.Checked = system.MetaData.MoveArticles;
            CheckBoxUseFilenameRegions.Checked = system.MetaData.ExtractRegionFromFileName;

            // The synopsis option is visible only in Advanced mode, but its checked state is
            // always loaded.
            CheckBoxDoNotIncludeSynopsis.Visible = _Manager.Configuration.Advanced;
            CheckBoxDoNotIncludeSynopsis.Checked = system.MetaData.NoSynopsis;

            CheckBoxNameDecorationKeepFilenameDecoration.Checked = system.MetaData.KeepFileNameDecorations;
            CheckBoxNameDecorationKeepUndecoratedFilename.Checked = system.MetaData.KeepUndecoratedFileName;
            // Each decoration checkbox reflects one bit of the NameDecorations flag mask.
            CheckBoxNameDecorationRegion.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Regions) != 0);
            CheckBoxNameDecorationBeta.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Beta) != 0);
            CheckBoxNameDecorationDemo.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Demo) != 0);
            CheckBoxNameDecorationAlternate.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Alternate) != 0);
            CheckBoxNameDecorationBest.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Best) != 0);
            CheckBoxNameDecorationClone.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Clone) != 0);
            CheckBoxNameDecorationHack.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Hack) != 0);
            CheckBoxNameDecorationTranslation.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Translation) != 0);
            CheckBoxNameDecorationUnlicensed.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Unlicensed) != 0);
            CheckBoxNameDecorationPrototype.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Prototype) != 0);
            CheckBoxNameDecorationSupport.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.Support) != 0);
            CheckBoxNameDecorationCloneType.Checked = ((system.MetaData.NameDecorations & JaltevanLibrary2.Configuration.System.MetaData.Decorations.CloneType) != 0);

            TabMetadata.ResumeLayout();
        }

        /// <summary>
        /// Fills the miscellaneous tab from the given source system, using the same enable rules as
        /// the other tabs.
        /// </summary>
        private void ConfigurationToMiscellaneousTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabMiscellaneous.SuspendLayout();

            bool configMiscEnabled = (overriden || isAllSystem);

            CheckBoxMiscellaneousSpecificConfig.Text = GetUseSpecificConfigText(); //reset text if changed language
            CheckBoxMiscellaneousSpecificConfig.Checked = configMiscEnabled; 
            CheckBoxMiscellaneousSpecificConfig.Visible = !isAllSystem;
            LabelMiscellaneousSpecificConfigWarning.Visible = isAllSystem;

            // The method, network, log and country preference panels share one enabled state.
            PanelMethod.Enabled = PanelNetwork.Enabled = PanelLogs.Enabled = PanelCountryPreferences.Enabled = configMiscEnabled;
            RollingButtonMethod.Selected = (int)system.Miscellaneous.Method;
            CheckBoxDoNotInspectArchives.Checked = system.Miscellaneous.DoNotInspectArchives;
            // Languages and regions are shown as comma-separated lists.
            EditLanguages.Text = string.Join(",", system.Miscellaneous.Languages);
            EditRegions.Text = string.Join(",", system.Miscellaneous.Regions);

            // Scans from the last item down to the first, so the lowest matching index is the one
            // kept. If nothing matches, the first item (index 0) is selected.
            int defaultClassification = 0;
            for (int i = RollingButtonClassification.Items.Length - 1; i >= 0; i--)
            {
                if (RollingButtonClassification.Items[i] == system.Miscellaneous.Classification)
                    defaultClassification = i;
            }
            RollingButtonClassification.Selected = defaultClassification;

            CheckBoxRomRegionFirst.Checked = system.Miscellaneous.RomRegionFirst;
            CheckBoxRegionStrictMode.Visible = _Manager.Configuration.Advanced;
            CheckBoxRegionStrictMode.Checked = system.Miscellaneous.StrictRegionList;
            CheckBoxVerboseLogging.Checked = system.Miscellaneous.VerboseLogs;
            CheckBoxSaveLogs.Checked = system.Miscellaneous.SaveLogs;
            CheckBoxSaveMissing.Checked = system.Miscellaneous.SaveFCRCMissing;

            PanelNetwork.Visible = _Manager.Configuration.Advanced;
            // The stored retry count and cache lifetime are used directly as indexes; for example,
            // a retry count of 3 selects item 3.
            RollingButtonHTTPTries.Selected = system.Miscellaneous.HttpMaxRetries;
            RollingButtonCacheTTL.Selected = system.Miscellaneous.CacheTTLInDays;
            // Cache management and config reset appear, and can be used, only in Advanced mode.
            PanelCacheManagement.Visible = PanelCacheManagement.Enabled = _Manager.Configuration.Advanced;
            PanelResetConfig.Visible = PanelResetConfig.Enabled = _Manager.Configuration.Advanced;
            
            TabMiscellaneous.ResumeLayout();
        }

        /// <summary>
        /// Replaces the contents of PanelMediaInner with one button per media of the system, laid
        /// out left to right.
        /// </summary>
        private void BuildMediaButtons(RetroSystem system)
        {            
            PanelMediaInner.SuspendLayout();
            PanelMediaInner.Controls.Clear();
            // Resets the scroll position so that the x coordinates below are measured from the
            // panel's true left edge, not from a scrolled origin.
            PanelMediaInner.AutoScrollPosition = new Point(0, 0);

            int displayX = 4;
            // Only the first button starts pushed, which matches the first media loaded into the
            // editor by ConfigurationToMediaTab.
            bool checked1 = true;

            //Create a menu key for each of the media
            foreach (var media in system.Medias)
            {
                // Supplies the icon and caption for the button from the media entry.
                GetThumbnailFromMedia(media, out Image image, out string name);

                // Each button is 350 pixels wide and fills the outer panel's height minus 4 pixels
                // of margin at the top and bottom.
                var myControl = new MaterialSkin.Controls.MaterialFlatFlipFlopButton
                {
                    Location = new Point(displayX, 4),
                    Size = new Size(350, PanelMediaOuter.ClientSize.Height - 8),
                    Icon = image,
                    Text = name,
                    Pushed = checked1,
                    Tag = media,
                    Font = SkinManager.ROBOTO_MEDIUM_12
                };

                // The button's Tag carries its media entry, so the shared click handler can tell
                // which media was chosen.
                myControl.Click += MediaButtonClick;

                PanelMediaInner.Controls.Add(myControl);

                checked1 = false;
                // increment the x-coordinate for the next button
                displayX += myControl.Width + 4;
            }

            PanelMediaInner.ResumeLayout();
        }

        /// <summary>
        /// Fills the media tab from the given source system. It sizes the scrolling strip, rebuilds
        /// the media buttons and loads the first media into the editor.
        /// </summary>
        private void ConfigurationToMediaTab(RetroSystem system, bool isAllSystem, bool overriden)
        {         
            // Layout is suspended on the tab and its nested panels, then resumed in reverse order
            // at the end.
            TabMedia.SuspendLayout();
            PanelScrapedMediaSelector.SuspendLayout();
            PanelMediaDetails.SuspendLayout();
            PanelLinkSelection.SuspendLayout();
            PanelMediaOuter.SuspendLayout();

            // True for a system with its own media settings or for the all-systems entry.
            bool configMediaEnabled = (overriden || isAllSystem);

            CheckBoxMediaSpecificConfig.Text = GetUseSpecificConfigText(); //reset text if changed language
            CheckBoxMediaSpecificConfig.Checked = configMediaEnabled;
            CheckBoxMediaSpecificConfig.Visible = !isAllSystem;
            LabelMediaSpecificConfigWarning.Visible = isAllSystem;

            PanelScrapedMediaSelector.Enabled = PanelMediaDetails.Enabled = PanelLinkSelection.Enabled = configMediaEnabled;

            //Fix the size of the inner panel
            PanelMediaInner.Location = new Point(0, 0);
            // The inner panel matches the outer panel's width and is taller by exactly one
            // horizontal scroll bar height, so that bar sits below the outer panel's visible area.
            PanelMediaInner.Size = new Size(PanelMediaOuter.Width, PanelMediaOuter.Height + SystemInformation.HorizontalScrollBarHeight);            

            //Build the scrolling panel of media buttons for this system
            BuildMediaButtons(system);

            // The editor shows the first media, matching the button pushed by BuildMediaButtons;
            // it gets null when the system has no media.
            FillMediaEditor((system.Medias.Count > 0) ? (system.Medias[0]) : null);

            PanelMediaOuter.ResumeLayout();
            PanelLinkSelection.ResumeLayout();
            PanelMediaDetails.ResumeLayout();
            PanelScrapedMediaSelector.ResumeLayout();
            TabMedia.ResumeLayout();
        }

        /// <summary>
        /// Turns the given override bits on or off in the system's Overriden mask and leaves all
        /// other bits unchanged. For example, clearing Medias from Gamelist|Medias leaves Gamelist.
        /// </summary>
        private void SetOverride(RetroSystemOverride system, RetroSystemOverride.Overrides overrides, bool @set)
        {
            if (@set)
                system.Overriden |= overrides;
            else
                unchecked
                {
                    system.Overriden &= ~overrides;
                }
        }
        
        /// <summary>
        /// Refreshes every tab named in the RefreshType mask from the currently selected system,
        /// keeping _ComponentRefreshing true for the whole pass.
        /// </summary>
        private void ConfigurationToComponents(RefreshType type)
        {
            _ComponentRefreshing = true;

            RetroSystem all = _Manager.Configuration.AllSystems;
            RetroSystem system = _CurrentSelectedSystem;
            // A SystemId of 0 marks the all-systems entry, which has no override flags.
            bool isAll = system.SystemId == 0;
            // Any other system must be a RetroSystemOverride; otherwise the as-cast yields null
            // and reading Overriden throws.
            var overriden = isAll ? RetroSystemOverride.Overrides.None : (system as RetroSystemOverride).Overriden;
                                       
            if (type.HasFlag(RefreshType.Account))
                ConfigurationToAccountTab(system, isAll, false);

            if (type.HasFlag(RefreshType.GamesAndRoms))
                ConfigurationToGamesAndRomsTab(system, ((overriden & RetroSystemOverride.Overrides.Scanning) != 0) ? system : all, isAll, ((overriden & RetroSystemOverride.Overrides.Scanning) != 0));

            if (type.HasFlag(RefreshType.Gamelist))
                ConfigurationToGameListTab(((overriden & RetroSystemOverride.Overrides.Gamelist) != 0) ? system : all, isAll, ((overriden & RetroSystemOverride.Overrides.Gamelist) != 0));

            if ((type & RefreshType.Metadata) != 0)
                ConfigurationToMetaDataTab(((overriden & RetroSystemOverride.Overrides.Metadata) != 0) ? system : all, isAll, ((overriden & RetroSystemOverride.Overrides.Metadata) != 0));

            if ((type & RefreshType.Misc) != 0)
                ConfigurationToMiscellaneousTab(((overriden & RetroSystemOverride.Overrides.Miscellaneous) != 0) ? system : all, isAll, ((overriden & RetroSystemOverride.Overrides.Miscellaneous) != 0));
            
            if ((type & RefreshType.Media) != 0)
                ConfigurationToMediaTab(((overriden & RetroSystemOverride.Overrides.Medias) != 0) ? system : all, isAll, ((overriden & RetroSystemOverride.Overrides.Medias) != 0));
            
            _ComponentRefreshing = false;
        }

        /// <summary>
        /// Refreshes the icon and caption of the pushed media buttons, for example after the
        /// selected media's settings change.
        /// </summary>
        private void UpdateSelectedMediaButtons()
        {
            foreach (Control c in PanelMediaInner.Controls)
            {
                // Controls that are not flip-flop buttons, and buttons that are not pushed, are
                // skipped.
                if(c is MaterialSkin.Controls.MaterialFlatFlipFlopButton b && b.Pushed)
                {
                    // The Tag was set to the media entry when BuildMediaButtons created the
                    // button.
                    var media = (JaltevanLibrary2.Configuration.System.Media)b.Tag;
                    GetThumbnailFromMedia(media, out Image image, out string name);
                    b.Icon = image;
                    b.Text = name;
                }
            }
        }
    }
}
