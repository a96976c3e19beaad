/*
 * Event handlers for the per-system settings page of the main window. Each handler writes a
 * control's new value into the configuration of the currently selected system, then saves the
 * whole configuration through _Manager.SaveConfiguration. The settings cover game-list hide and
 * exclude flags, metadata casing and name decorations, miscellaneous scraping options and
 * per-media settings. Value-changing handlers first check _ComponentRefreshing, so updates made
 * while ConfigurationToComponents fills the form are not written back. Arrow buttons only rotate
 * rolling buttons, whose selection-changed handlers store the value, and cache clearing runs on a
 * background task guarded by _CacheCleaningInProgress.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.ScreenScraper;
using VelneVex.Update;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow
    {
        private void CheckBoxAutoHideAlternate_CheckedChanged(object sender, EventArgs e)
        {
            // Returns without storing anything while the form is being filled from configuration.
            // Without this check, setting Checked in code would immediately re-save the value that
            // was just loaded. The same guard opens every value-changing handler below.
            if (_ComponentRefreshing)
                return;

            // Passes the Alternate flag and the checkbox state to SetAutoHideSelection for the
            // current system's auto-hide set. The configuration is then saved on every toggle
            // rather than in one batch.
            SetAutoHideSelection(GameList.Selections.Alternate, CheckBoxAutoHideAlternate.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideUnlicensed_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Unlicensed, CheckBoxAutoHideUnlicensed.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Support, CheckBoxAutoHideSupport.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeBest_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Auto-exclude is a separate selection from auto-hide, so a category such as Best can
            // be set in one and not in the other. SetAutoExcludeSelection receives the flag
            // together with the new checkbox state.
            SetAutoExcludeSelection(GameList.Selections.Best, CheckBoxAutoExcludeBest.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeDemo_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Demo, CheckBoxAutoExcludeDemo.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Translation, CheckBoxAutoExcludeTranslation.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeHack_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Hack, CheckBoxAutoExcludeHack.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeBeta_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Beta, CheckBoxAutoExcludeBeta.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludePrototype_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Prototype, CheckBoxAutoExcludePrototype.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeClone_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Clone, CheckBoxAutoExcludeClone.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeAlternate_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Alternate, CheckBoxAutoExcludeAlternate.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeUnlicensed_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Unlicensed, CheckBoxAutoExcludeUnlicensed.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoExcludeSelection(GameList.Selections.Support, CheckBoxAutoExcludeSupport.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHiddenExtention_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // This writes straight to the GameList object of the selected system, without going
            // through a helper.
            _CurrentSelectedSystem.GameList.AutoHideExtension = CheckBoxAutoHiddenExtention.Checked;
            _Manager.SaveConfiguration();
        }

        private void EditAutoHiddenExtentions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // TextChanged fires on each edit, so the list is re-split and saved after every
            // keystroke. The text is split on commas exactly as typed and is not lowercased or
            // trimmed, so "zip, 7z" gives "zip" and " 7z" with a leading space.
            _CurrentSelectedSystem.GameList.AutoHideExtensions = EditAutoHiddenExtentions.Text.Split(',');
            _Manager.SaveConfiguration();
        }

        private void CheckBoxMetadataSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Only a RetroSystemOverride carries per-section override flags. For any other system
            // type the flag is not stored, but the controls are still refreshed and the
            // configuration saved.
            if (_CurrentSelectedSystem is RetroSystemOverride o)
                SetOverride(o, RetroSystemOverride.Overrides.Metadata, CheckBoxMetadataSpecificConfig.Checked);
            // Reloads only the metadata controls, so they show the values that apply after the
            // override flag changed.
            ConfigurationToComponents(RefreshType.Metadata);
            _Manager.SaveConfiguration();
        }

        private void RadioBoxNameCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The case is worked out from the whole radio group, not from the sender: AsIs wins
            // first, then Lower, and anything else means Upper. For example, with Lower checked,
            // AsIs is false and Lower is true, which gives Case.Lower.
            _CurrentSelectedSystem.MetaData.NameCase = RadioBoxNameCaseAsIs.Checked
                ? MetaData.Case.Asis
                : RadioBoxNameCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }

        private void RadioBoxDescriptionCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The description case uses the same AsIs, then Lower, else Upper rule, applied to its
            // own radio group.
            _CurrentSelectedSystem.MetaData.DescriptionCase = RadioBoxDescriptionCaseAsIs.Checked
                ? MetaData.Case.Asis
                : RadioBoxDescriptionCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }

        private void RadioBoxGenreCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The genre case uses the same rule as well, applied to the genre radio group.
            _CurrentSelectedSystem.MetaData.GenreCase = RadioBoxGenreCaseAsIs.Checked
                ? MetaData.Case.Asis
                : RadioBoxGenreCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }


        /// <summary>
        /// NameDecorations is a flag set, and this helper changes one bit while leaving the others
        /// alone. OR adds the bit, and AND with its complement removes it. For example, with Region
        /// and Beta set, clearing Beta leaves Region. The helper does not save, so each caller
        /// saves afterwards.
        /// </summary>
        private void SetDecoration(MetaData.Decorations decoration, bool set)
        {
            if (set)
                _CurrentSelectedSystem.MetaData.NameDecorations |= decoration;
            else
                _CurrentSelectedSystem.MetaData.NameDecorations &= ~decoration;
        }


        private void CheckBoxNameDecorationRegion_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Region, CheckBoxNameDecorationRegion.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationBest_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Best, CheckBoxNameDecorationBest.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Translation, CheckBoxNameDecorationTranslation.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationBeta_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Beta, CheckBoxNameDecorationBeta.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationClone_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Clone, CheckBoxNameDecorationClone.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationUnlicensed_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Unlicensed, CheckBoxNameDecorationUnlicensed.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationDemo_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Demo, CheckBoxNameDecorationDemo.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationHack_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Hack, CheckBoxNameDecorationHack.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationPrototype_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Prototype, CheckBoxNameDecorationPrototype.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationAlternate_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Alternate, CheckBoxNameDecorationAlternate.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetDecoration(MetaData.Decorations.Support, CheckBoxNameDecorationSupport.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationCloneType_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The clone-type checkbox maps to the CrcParentChild decoration flag, not to a flag
            // named after the checkbox.
            SetDecoration(MetaData.Decorations.CrcParentChild, CheckBoxNameDecorationCloneType.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxMoveArticles_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.MetaData.MoveArticles = CheckBoxMoveArticles.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationKeepUndecoratedFilename_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stores whether the undecorated file name is kept, a flag separate from the
            // KeepFileNameDecorations flag set below.
            _CurrentSelectedSystem.MetaData.KeepUndecoratedFileName =
                CheckBoxNameDecorationKeepUndecoratedFilename.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationKeepFilenameDecoration_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.MetaData.KeepFileNameDecorations = CheckBoxNameDecorationKeepFilenameDecoration.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxDoNotIncludeSynopsis_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.MetaData.NoSynopsis = CheckBoxDoNotIncludeSynopsis.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxUseFilenameRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.MetaData.ExtractRegionFromFileName = CheckBoxUseFilenameRegions.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxMiscellaneousSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Toggles the Miscellaneous override section, which works like the Metadata override
            // above.
            if (_CurrentSelectedSystem is RetroSystemOverride o)
                SetOverride(o, RetroSystemOverride.Overrides.Miscellaneous, CheckBoxMiscellaneousSpecificConfig.Checked);
            // Reloads only the miscellaneous controls after the override flag changes.
            ConfigurationToComponents(RefreshType.Misc);
            _Manager.SaveConfiguration();
        }

        private void ButtonClassificationRight_Click(object sender, EventArgs e)
        {
            // The arrow buttons only move the rolling button. The new value is stored by
            // RollingButtonClassification_OnSelectionChanged, which the rolling button raises.
            RollingButtonClassification.Next();
        }

        private void ButtonClassificationLeft_Click(object sender, EventArgs e)
        {
            RollingButtonClassification.Previous();
        }

        private void ButtonHTTPTriesRight_Click(object sender, EventArgs e)
        {
            // Moves the retry-count rolling button; RollingButtonHTTPTries_OnSelectionChanged
            // stores the resulting value.
            RollingButtonHTTPTries.Next();
        }

        private void ButtonHTTPTriesLeft_Click(object sender, EventArgs e)
        {
            RollingButtonHTTPTries.Previous();
        }


        private void ButtonCacheTTLRight_Click(object sender, EventArgs e)
        {
            // Moves the cache time-to-live rolling button;
            // RollingButtonCacheTTL_OnSelectionChanged stores the resulting value.
            RollingButtonCacheTTL.Next();
        }

        private void ButtonCacheTTLLeft_Click(object sender, EventArgs e)
        {
            RollingButtonCacheTTL.Previous();
        }

        private void EditLanguages_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // Languages are lowercased with the invariant culture and then split on commas, so
            // "EN,Fr" becomes "en" and "fr". Spaces around the commas are kept.
            _CurrentSelectedSystem.Miscellaneous.Languages =
                EditLanguages.Text.ToLowerInvariant().Split(',');
            _Manager.SaveConfiguration();
        }

        private void CheckBoxRomRegionFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.Miscellaneous.RomRegionFirst = CheckBoxRomRegionFirst.Checked;
            _Manager.SaveConfiguration();
        }

        private void EditRegions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // Regions go through the same lowercase-then-split step as languages, and are saved
            // after each keystroke.
            _CurrentSelectedSystem.Miscellaneous.Regions =
                EditRegions.Text.ToLowerInvariant().Split(',');
            _Manager.SaveConfiguration();
        }

        private void RollingButtonClassification_OnSelectionChanged(object sender,
            MaterialSkin.Controls.MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // Stores the displayed text of the rolling button. The retry and time-to-live handlers
            // store its Selected value instead.
            _CurrentSelectedSystem.Miscellaneous.Classification = RollingButtonClassification.Text;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxVerboseLogging_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.Miscellaneous.VerboseLogs = CheckBoxVerboseLogging.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxSaveLogs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.Miscellaneous.SaveLogs = CheckBoxSaveLogs.Checked;
            _Manager.SaveConfiguration();
        }

        private void RollingButtonHTTPTries_OnSelectionChanged(object sender,
            MaterialSkin.Controls.MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The Selected value of the rolling button is stored directly as the maximum HTTP
            // retry count.
            _CurrentSelectedSystem.Miscellaneous.HttpMaxRetries = RollingButtonHTTPTries.Selected;
            _Manager.SaveConfiguration();
        }

        private void RollingButtonCacheTTL_OnSelectionChanged(object sender,
            MaterialSkin.Controls.MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The Selected value is stored directly as the number of days the cache lives.
            _CurrentSelectedSystem.Miscellaneous.CacheTTLInDays = RollingButtonCacheTTL.Selected;
            _Manager.SaveConfiguration();
        }

        private void ButtonMethodRight_Click(object sender, EventArgs e)
        {
            // Only rotates the matching-method rolling button;
            // RollingButtonMethod_OnSelectionChanged stores the result.
            RollingButtonMethod.Next();
        }

        private void ButtonMethodLeft_Click(object sender, EventArgs e)
        {
            RollingButtonMethod.Previous();
        }

        private void RollingButtonMethod_OnSelectionChanged(object sender,
            MaterialSkin.Controls.MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The selected value from the event arguments is cast straight to
            // DatabaseMatchingMethod. The rolling button's values must therefore match the enum's
            // numeric values one to one.
            _CurrentSelectedSystem.Miscellaneous.Method = (Miscellaneous.DatabaseMatchingMethod) e.Selected;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxDoNotInspectArchives_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stores whether archives are left uninspected for the selected system.
            _CurrentSelectedSystem.Miscellaneous.DoNotInspectArchives = CheckBoxDoNotInspectArchives.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxSaveMissing_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // Stores the SaveFCRCMissing flag from the checkbox as it stands.
            _CurrentSelectedSystem.Miscellaneous.SaveFCRCMissing = CheckBoxSaveMissing.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxRegionStrictMode_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // Stores the strict region list setting for the current system.
            _CurrentSelectedSystem.Miscellaneous.StrictRegionList = CheckBoxRegionStrictMode.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Runs a cache clean without blocking the UI thread. The in-progress flag is set first, so
        /// the clear buttons refuse a second run while this one is active. A progress window is
        /// shown on the UI thread, and the clean itself runs on a thread-pool task. The two flags
        /// choose whether game information, media or both are cleared.
        /// </summary>
        private void ClearCache(bool gameinfo, bool media)
        {
            _CacheCleaningInProgress = true;
            var window = new Update.Update(_Manager)
            {
                Text = Properties.Resources.MainWindow_ClearCache_CleaningCache
            };
            window.Show();
            window.BringToFront();
            // The background task reaches the window only through its IUpdateProgress interface,
            // which reports progress and the final Finish state.
            IUpdateProgress update = window;
            Task.Run(() =>
            {
                try
                {
                    // _CurrentSelectedSystem is read when the task runs, not when the button was
                    // clicked, so the system id comes from whichever system is selected at that
                    // moment.
                    _Manager.CleanCache(update, gameinfo, media, _CurrentSelectedSystem.SystemId);
                    // Finish is reported only after CleanCache returns normally.
                    update.NotifyUpdateState(UpdateState.Finish);
                }
                catch
                {
                    // we do not want a cache-clean failure to stop us!
                    window.BeginInvoke((Action)window.Close);
                }
                finally
                {
                    // Cleared in finally, so the clear buttons work again after either a
                    // successful or a failed clean.
                    _CacheCleaningInProgress = false;
                }
            });
        }

        private void RaisedButtonClearAllCaches_Click(object sender, EventArgs e)
        {
            // Each clear button does nothing while a clean is running. This one passes true for
            // both game information and media.
            if (!_CacheCleaningInProgress)
                ClearCache(true, true);
        }

        private void RaisedButtonClearGameInformationCache_Click(object sender, EventArgs e)
        {
            // Clears only the game information cache.
            if (!_CacheCleaningInProgress)
                ClearCache(true, false);
        }

        private void RaisedButtonClearMediaCache_Click(object sender, EventArgs e)
        {
            // Clears only the media cache.
            if (!_CacheCleaningInProgress)
                ClearCache(false, true);
        }

        private void RaisedButtonResetConfig_Click(object sender, EventArgs e)
        {
            // A selected system id of 0 is handled as covering every system. The reset then loops
            // over all configured systems instead of resetting one.
            if (_CurrentSelectedSystem.SystemId == 0)
            {
                if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_RaisedButtonResetConfig_Click_ResetConfigurations, Properties.Resources.MainWindow_RaisedButtonResetConfig_Click_WarningThisWillResetALLConfigurationsOfALLSystemsAndYouWillLooseALLCustomSettingsRNRNAreYouSureYouWantToContinue, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The typed foreach casts each configured system to RetroSystemOverride. Each
                    // system is reset with its own primary and secondary ids and its
                    // games-and-roms path.
                    foreach (RetroSystemOverride sys in _Manager.Configuration.Systems)
                        _Manager.ResetSystem(sys,
                            new ConfigurationHelper.SystemSplit(sys.SystemId, sys.SecondarySystemIds),
                            sys.GamesAndRoms.Path);
                    // After the loop, all controls are refreshed once so they show the reset
                    // values.
                    ConfigurationToComponents(RefreshType.All);
                }

                // Returns here so the single-system confirmation below is not shown after the
                // all-systems path.
                return;
            }

            if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_RaisedButtonResetConfig_Click_ResetConfiguration, Properties.Resources.MainWindow_RaisedButtonResetConfig_Click_WarningThisWillResetALLConfigurationsOfTheCurrentSystemAndYouWillLooseALLCustomSettingsRNRNAreYouSureYouWantToContinue, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // The explicit cast requires the selected system to be a RetroSystemOverride and
                // throws InvalidCastException otherwise. The system is reset with its own ids and
                // games-and-roms path.
                _Manager.ResetSystem((RetroSystemOverride) _CurrentSelectedSystem,
                    new ConfigurationHelper.SystemSplit(_CurrentSelectedSystem.SystemId,
                        _CurrentSelectedSystem.SecondarySystemIds), _CurrentSelectedSystem.GamesAndRoms.Path);
                // After a single-system reset, all controls are refreshed so the form matches the
                // new configuration.
                ConfigurationToComponents(RefreshType.All);
            }
        }


        /// <summary>
        /// Scans the media panel's controls in order and returns the Media held in the Tag of the
        /// first pushed flip-flop button. Controls of other types are skipped. It returns null when
        /// no button is pushed. The media handlers below use the result without a null check, so
        /// they expect a media button to be selected.
        /// </summary>
        private Media GetSelectedMedia()
        {
            foreach (var e in PanelMediaInner.Controls)
            {
                if (e is MaterialSkin.Controls.MaterialFlatFlipFlopButton b && b.Pushed)
                    return (Media) b.Tag;
            }

            return null;
        }

        private void CheckBoxSpecificConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // This reads CheckBoxMediaSpecificConfig rather than the sender, then refreshes only
            // the media controls.
            if (_CurrentSelectedSystem is RetroSystemOverride o)
                SetOverride(o, RetroSystemOverride.Overrides.Media, CheckBoxMediaSpecificConfig.Checked);
            ConfigurationToComponents(RefreshType.Media);
            _Manager.SaveConfiguration();
        }

        private void ButtonMediaTypeRight_Click(object sender, EventArgs e)
        {
            // After the type selector moves, the subtype list is rebuilt for the media that is
            // currently selected.
            RollingButtonMediaTypeSelector.Next();
            FillMediaSubType(GetSelectedMedia());
        }

        private void ButtonMediaTypeLeft_Click(object sender, EventArgs e)
        {
            RollingButtonMediaTypeSelector.Previous();
            FillMediaSubType(GetSelectedMedia());
        }

        private void ButtonInternalMixSelectorInc_Click(object sender, EventArgs e)
        {
            // Only moves the internal mix selector.
            RollingButtonInternalMixSelector.Next();
        }

        private void ButtonInternalMixSelectorDec_Click(object sender, EventArgs e)
        {
            RollingButtonInternalMixSelector.Previous();
        }

        private void ButtonImageSelectorInc_Click(object sender, EventArgs e)
        {
            // Only moves the image selector.
            RollingButtonImageSelector.Next();
        }

        private void ButtonImageSelectorDec_Click(object sender, EventArgs e)
        {
            RollingButtonImageSelector.Previous();
        }

        private void MediaButtonClick(object sender, EventArgs e)
        {
            // The sender must be a MaterialFlatFlipFlopButton, or the cast throws. The button is
            // scrolled into view, and then the editor is filled from the Media stored in its Tag.
            var btn = (MaterialSkin.Controls.MaterialFlatFlipFlopButton) sender;
            PanelMediaInner.ScrollControlIntoView(btn);
            FillMediaEditor((Media) btn?.Tag);
        }


        /// <summary>
        /// Finds the pushed media button and moves to its neighbour, wrapping at both ends. Every
        /// control in the panel is cast to MaterialFlatFlipFlopButton, so the panel may hold only
        /// those buttons. If no button is pushed, nothing changes.
        /// </summary>
        private void SelectNextMediaButton(bool forward)
        {
            var cc = PanelMediaInner.Controls.Count;
            var i = cc;
            // The scan runs from the last control down to the first and stops at the first pushed
            // button it finds.
            while (--i >= 0)
                if (((MaterialSkin.Controls.MaterialFlatFlipFlopButton) PanelMediaInner.Controls[i]).Pushed)
                {
                    // C# keeps the sign of the dividend in %, so moving backward from index 0
                    // gives -1, and the next line turns that into the last index. With 5 buttons,
                    // moving forward from index 4 gives (4+1)%5 = 0, and moving backward from 0
                    // gives 4.
                    var ni = (i + (forward ? 1 : -1)) % cc;
                    if (ni < 0) ni = cc - 1;
                    var target = ((MaterialSkin.Controls.MaterialFlatFlipFlopButton) PanelMediaInner.Controls[ni]);
                    // The target is focused and pushed, and MediaButtonClick is then called
                    // directly with null event arguments to scroll to it and load its settings
                    // into the editor.
                    target.Select();
                    target.Pushed = true;
                    MediaButtonClick(target, null);
                    break;
                }
        }

        private void ButtonMediaRight_Click(object sender, EventArgs e)
        {
            // Moves to the next media button, wrapping from the last to the first.
            SelectNextMediaButton(true);
        }

        private void ButtonMediaLeft_Click(object sender, EventArgs e)
        {
            // Moves to the previous media button, wrapping from the first to the last.
            SelectNextMediaButton(false);
        }

        private void CheckBoxOptimizeMediaStorage_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Sets the storage optimisation flag on the selected Media object itself.
            GetSelectedMedia().Optimize = CheckBoxOptimizeMediaStorage.Checked;
            _Manager.SaveConfiguration();
        }

        private void RadioButtonNodeLink_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // LinkToNode is set to true without reading the radio's Checked state. FillLinkToNode
            // then updates the controls that depend on the link choice for this media.
            var media = GetSelectedMedia();
            media.LinkToNode = true;
            FillLinkToNode(media);
            _Manager.SaveConfiguration();
        }

        private void RadioButtonNoLink_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The no-link radio writes false in the same way and refreshes the same dependent
            // controls.
            var media = GetSelectedMedia();
            media.LinkToNode = false;
            FillLinkToNode(media);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxKeepImageRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stores whether the selected media keeps its image ratio when resized.
            GetSelectedMedia().KeepRatio = CheckBoxKeepImageRatio.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxResizeHeight_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // After ResizeHeight changes, the whole media editor is refilled so that controls
            // depending on the resize options show the new state.
            var media = GetSelectedMedia();
            media.ResizeHeight = CheckBoxResizeHeight.Checked;
            FillMediaEditor(media);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxResizeWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Does the same for the width resize flag, including the full editor refill.
            var media = GetSelectedMedia();
            media.ResizeWidth = CheckBoxResizeWidth.Checked;
            FillMediaEditor(media);
            _Manager.SaveConfiguration();
        }

        private void EditMediaOutputFolder_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // The output folder is stored exactly as typed, with no trimming or path checks, and
            // is saved on each keystroke.
            GetSelectedMedia().OutputFolder = EditMediaOutputFolder.Text;
            _Manager.SaveConfiguration();
        }
    }
}
