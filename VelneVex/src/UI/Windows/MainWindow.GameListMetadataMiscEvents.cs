/*
 * Copies the main window's game-list, metadata and miscellaneous settings into the currently
 * selected system's configuration as the user edits them. Each value handler first returns if
 * _ComponentRefreshing is set. It then writes one field of _CurrentSelectedSystem.GameList,
 * MetaData or Miscellaneous and calls _Manager.SaveConfiguration, so every single edit is saved on
 * its own. Flag-style options go through small helpers that set or clear one bit, and handlers
 * whose change affects other controls call ConfigurationToComponents between the write and the
 * save. The arrow buttons only step their rolling buttons, and cache clearing runs on a background
 * task guarded by _CacheCleaningInProgress.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using MaterialSkin;
using MaterialSkin.Controls;
using Microsoft.Win32;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Tooling;
using VelneVex.Update;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        private void CheckBoxExcludeNonScraped_CheckedChanged(object sender, EventArgs e)
        {
            // Returning while _ComponentRefreshing is set means events raised as controls are
            // filled from the configuration neither change a field nor trigger a save. Every value
            // handler below repeats this guard.
            if (_ComponentRefreshing)
                return;

            // The checkbox state is stored and saved at once, so no change is left pending if the
            // window closes.
            _CurrentSelectedSystem.GameList.AutoExcludeUnscraped = CheckBoxExcludeNonScraped.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxExcludeContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoExcludeWords = CheckBoxExcludeContainingWords.Checked;
            _Manager.SaveConfiguration();
        }

        private void RollingButtonAutoFavoriteRating_OnSelectionChanged(object sender,
            MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Maps the rolling button's index to a percentage in steps of five from 40: index 0
            // gives 40, index 4 gives 60 and index 12 gives 100.
            _CurrentSelectedSystem.GameList.AutoFavoriteRatingPercent = 40 + RollingButtonAutoFavoriteRating.Selected * 5;
            _Manager.SaveConfiguration();
        }

        private void EditFavoriteContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Splits on '|' with no trimming or case change, so "demo | beta" gives "demo " and "
            // beta". An empty box yields one empty entry, and repeated words are kept as they are.
            _CurrentSelectedSystem.GameList.AutoFavoriteWordList =
                EditFavoriteContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        private void EditHideContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same '|' split as the favorite list, stored into the hide list. Surrounding spaces
            // stay part of each word.
            _CurrentSelectedSystem.GameList.AutoHideWordList = EditHideContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        private void EditExcludeContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same '|' split again, stored into the exclude list. The three word lists are
            // separate fields, so editing one never touches the others.
            _CurrentSelectedSystem.GameList.AutoExcludeWordList =
                EditExcludeContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        private void RollingButtonGamelist_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The selected index is cast straight to GameList.ListType, so the item order in the
            // rolling button has to follow the enum's order.
            _CurrentSelectedSystem.GameList.Type =
                (GameList.ListType)RollingButtonGamelist.Selected;
            // Recomputing OutputFile from the front end type and the new list type replaces
            // whatever path was stored before, including one entered by hand.
            _CurrentSelectedSystem.GameList.OutputFile =
                ConfigurationHelper.GetDefaultGameListFullPath(_Manager.Configuration.FrontEnd.Type,
                    _CurrentSelectedSystem.GameList.Type);
            // The game-list controls are refreshed after both fields change, so they show the new
            // type and path. The save comes last so it captures both fields together.
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }

        private void ButtonGamelistDec_Click(object sender, EventArgs e)
        {
            // Only steps the rolling button back; nothing is written to the configuration here.
            RollingButtonGamelist.Previous();
        }

        private void ButtonGamelistInc_Click(object sender, EventArgs e)
        {
            // Only steps the rolling button forward; no field is changed by this handler.
            RollingButtonGamelist.Next();
        }

        private void RollingButtonGamelistBehavior_OnSelectionChanged(object sender,
            MaterialRollingButton.ItemSelectedArgs e)

        {
            if (_ComponentRefreshing)
                return;

            // The index is cast to GameList.Creation, with the same ordering requirement as the
            // list type. The game-list controls are then refreshed before saving.
            _CurrentSelectedSystem.GameList.Behavior =
                (GameList.Creation)RollingButtonGamelistBehavior.Selected;
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }

        private void ButtonGamelistBehaviorDec_Click(object sender, EventArgs e)
        {
            RollingButtonGamelistBehavior.Previous();
        }

        private void ButtonGamelistBehaviorInc_Click(object sender, EventArgs e)
        {
            RollingButtonGamelistBehavior.Next();
        }

        private void EditAutoHideRegions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Splits on commas with no trimming and, unlike the Miscellaneous languages and
            // regions, no lowercasing. For example, "us,eu" gives "us" and "eu", while "us, eu"
            // gives "us" and " eu".
            _CurrentSelectedSystem.GameList.AutoHideRegions = EditAutoHideRegions.Text.Split(',');
            _Manager.SaveConfiguration();
        }

        private void EditAutoExcludeRegions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoExcludeRegions =
                EditAutoExcludeRegions.Text.Split(',');
            _Manager.SaveConfiguration();
        }

        private void SetAutoHideSelection(GameList.Selections selection, bool set)
        {
            // Setting adds the bit with OR and clearing removes it with AND NOT, leaving the other
            // bits alone. With Demo and Hack set, clearing Demo leaves only Hack, and setting a
            // bit that is already set changes nothing.
            if (set)
            {
                _CurrentSelectedSystem.GameList.AutoHideSelection |= selection;
            }
            else
            {
                _CurrentSelectedSystem.GameList.AutoHideSelection &= ~selection;
            }
        }

        private void SetAutoExcludeSelection(GameList.Selections selection, bool set)
        {
            // Same set-or-clear logic, applied to AutoExcludeSelection. The two masks are separate
            // fields, so a bit changed here leaves AutoHideSelection as it was.
            if (set)
            {
                _CurrentSelectedSystem.GameList.AutoExcludeSelection |= selection;
            }
            else
            {
                _CurrentSelectedSystem.GameList.AutoExcludeSelection &= ~selection;
            }
        }

        private void CheckBoxAutoHideRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Unlike the other selection checkboxes, the Regions one refreshes the game-list
            // controls after changing its bit and before saving.
            SetAutoHideSelection(GameList.Selections.Regions, CheckBoxAutoHideRegions.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same refresh step as for hiding by region, here for the exclude mask.
            SetAutoExcludeSelection(GameList.Selections.Regions, CheckBoxAutoExcludeRegions.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideBest_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Each of the remaining hide checkboxes sets or clears only its own Selections bit and
            // saves, without refreshing other controls.
            SetAutoHideSelection(GameList.Selections.Best, CheckBoxAutoHideBest.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideDemo_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Demo, CheckBoxAutoHideDemo.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Translation, CheckBoxAutoHideTranslation.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideHack_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The flag named for the checkbox is passed with its checked state, so unchecking
            // clears just that bit.
            SetAutoHideSelection(GameList.Selections.Hack, CheckBoxAutoHideHack.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideBeta_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Beta, CheckBoxAutoHideBeta.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHidePrototype_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Prototype, CheckBoxAutoHidePrototype.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideClone_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            SetAutoHideSelection(GameList.Selections.Clone, CheckBoxAutoHideClone.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoHideAlternate_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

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

            // The exclude checkboxes follow the same pattern as the hide ones: one bit each, then
            // a save.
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

            SetAutoExcludeSelection(GameList.Selections.Translation,
                CheckBoxAutoExcludeTranslation.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoExcludeHack_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Only the Hack bit of the exclude mask changes; the hide mask keeps its own Hack bit.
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

            SetAutoExcludeSelection(GameList.Selections.Unlicensed,
                CheckBoxAutoExcludeUnlicensed.Checked);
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
            if(_ComponentRefreshing)
                return;

            // Stores a plain on/off switch, kept apart from the extension list below, which is
            // saved even while the switch is off.
            _CurrentSelectedSystem.GameList.AutoHideExtension = CheckBoxAutoHiddenExtention.Checked;
            _Manager.SaveConfiguration();
        }

        private void EditAutoHiddenExtentions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The extension list is split on commas with no trimming, so each entry is stored
            // exactly as typed between the commas.
            _CurrentSelectedSystem.GameList.AutoHideExtensions = EditAutoHiddenExtentions.Text.Split(',');

            _Manager.SaveConfiguration();
        }

        private void CheckBoxMetadataSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Only a RetroSystemOverride gets its MetaData override flag changed. For any other
            // selected system the check is not stored, but the metadata controls are still
            // refreshed and the configuration saved.
            if (_CurrentSelectedSystem is RetroSystemOverride system)
            {
                SetOverride(system, RetroSystemOverride.Overrides.MetaData,
                    CheckBoxMetadataSpecificConfig.Checked);
            }

            // Refreshes the metadata controls after the override flag changes and before saving.
            ConfigurationToComponents(RefreshType.Metadata);
            _Manager.SaveConfiguration();
        }

        private void RadioBoxNameCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Picks the case from the three radio buttons in order: AsIs if it is checked,
            // otherwise Lower if it is checked, otherwise Upper. Upper is therefore also the
            // result when no button is checked.
            _CurrentSelectedSystem.MetaData.NameCase = RadioBoxNameCaseAsIs.Checked
                ? MetaData.Case.AsIs
                : RadioBoxNameCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }

        private void RadioBoxDescriptionCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same three-way choice as the name case, using the description radio buttons.
            _CurrentSelectedSystem.MetaData.DescriptionCase = RadioBoxDescriptionCaseAsIs.Checked
                ? MetaData.Case.AsIs
                : RadioBoxDescriptionCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }

        private void RadioBoxGenreCaseAsIs_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same three-way choice for the genre case, with Upper as the fallback.
            _CurrentSelectedSystem.MetaData.GenreCase = RadioBoxGenreCaseAsIs.Checked
                ? MetaData.Case.AsIs
                : RadioBoxGenreCaseLower.Checked
                    ? MetaData.Case.Lower
                    : MetaData.Case.Upper;
            _Manager.SaveConfiguration();
        }

        private void SetDecoration(MetaData.Decorations decoration, bool set)
        {
            // NameDecorations is a bitmask. With Region and Best set, clearing Region leaves Best,
            // and clearing a bit that is not set changes nothing.
            if (set)
            {
                _CurrentSelectedSystem.MetaData.NameDecorations |= decoration;
            }
            else
            {
                _CurrentSelectedSystem.MetaData.NameDecorations &= ~decoration;
            }
        }

        private void CheckBoxNameDecorationRegion_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Each decoration checkbox toggles exactly one bit through SetDecoration and then
            // saves. None of these handlers refreshes other controls.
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

            // CloneType is a bit of its own, separate from Clone, so the two checkboxes change
            // independent bits.
            SetDecoration(MetaData.Decorations.CloneType, CheckBoxNameDecorationCloneType.Checked);
            _Manager.SaveConfiguration();
        }

        private void CheckBoxMoveArticles_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stored as a plain boolean on MetaData, then saved.
            _CurrentSelectedSystem.MetaData.MoveArticles = CheckBoxMoveArticles.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationKeepUndecoratedFilename_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // KeepUndecoratedFileName and KeepFileNameDecorations are independent booleans, and
            // each checkbox saves on its own.
            _CurrentSelectedSystem.MetaData.KeepUndecoratedFileName =
                CheckBoxNameDecorationKeepUndecoratedFilename.Checked;

            _Manager.SaveConfiguration();
        }

        private void CheckBoxNameDecorationKeepFilenameDecoration_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.MetaData.KeepFileNameDecorations =
                CheckBoxNameDecorationKeepFilenameDecoration.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxDoNotIncludeSynopsis_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // NoSynopsis holds the checkbox state as is, so checked means true.
            _CurrentSelectedSystem.MetaData.NoSynopsis = CheckBoxDoNotIncludeSynopsis.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxUseFilenameRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stored as a plain boolean. Unlike the region lists, this handler does no text
            // parsing.
            _CurrentSelectedSystem.MetaData.ExtractRegionFromFileName =
                CheckBoxUseFilenameRegions.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxMiscellaneousSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Same override pattern as the metadata section, using the Miscellaneous flag. Systems
            // that are not overrides are only refreshed and saved.
            if (_CurrentSelectedSystem is RetroSystemOverride system)
            {
                SetOverride(system, RetroSystemOverride.Overrides.Miscellaneous,
                    CheckBoxMiscellaneousSpecificConfig.Checked);
            }

            ConfigurationToComponents(RefreshType.Misc);
            _Manager.SaveConfiguration();
        }

        private void ButtonClassificationRight_Click(object sender, EventArgs e)
        {
            // The arrow buttons below only move their rolling buttons; each stored value comes
            // from that button's selection handler.
            RollingButtonClassification.Next();
        }

        private void ButtonClassificationLeft_Click(object sender, EventArgs e)
        {
            RollingButtonClassification.Previous();
        }

        private void ButtonHTTPTriesRight_Click(object sender, EventArgs e)
        {
            RollingButtonHTTPTries.Next();
        }

        private void ButtonHTTPTriesLeft_Click(object sender, EventArgs e)
        {
            RollingButtonHTTPTries.Previous();
        }

        private void ButtonCacheTTLRight_Click(object sender, EventArgs e)
        {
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

            // The whole text is lowercased with the invariant culture before splitting on commas,
            // so "EN,Fr" gives "en" and "fr". Spaces are kept, so "en, fr" gives "en" and " fr".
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

            // Regions get the same lowercase-then-split treatment as languages, unlike the
            // game-list region edits, which keep their case.
            _CurrentSelectedSystem.Miscellaneous.Regions =
                EditRegions.Text.ToLowerInvariant().Split(',');
            _Manager.SaveConfiguration();
        }

        private void RollingButtonClassification_OnSelectionChanged(object sender,
            MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stores the displayed text of the selected item rather than its index, so the saved
            // value depends on the item labels.
            _CurrentSelectedSystem.Miscellaneous.Classification =
                RollingButtonClassification.Text;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxVerboseLogging_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // VerboseLogs and SaveLogs are separate booleans, each saved as soon as its checkbox
            // changes.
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

        private void RollingButtonHTTPTries_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The index is stored directly as the count, so index 3 gives 3 retries and index 0
            // gives 0.
            _CurrentSelectedSystem.Miscellaneous.HttpMaxRetries = RollingButtonHTTPTries.Selected;
            _Manager.SaveConfiguration();
        }

        private void RollingButtonCacheTTL_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Index 16 is stored as the fixed value 44739242 instead of 16. Every other index is
            // stored as the number of days, so index 7 gives 7.
            if (RollingButtonCacheTTL.Selected == 16)
            {
                _CurrentSelectedSystem.Miscellaneous.CacheTTLInDays = 44739242;
            }
            else
            {
                _CurrentSelectedSystem.Miscellaneous.CacheTTLInDays = RollingButtonCacheTTL.Selected;
            }

            _Manager.SaveConfiguration();
        }

        private void ButtonMethodRight_Click(object sender, EventArgs e)
        {
            RollingButtonMethod.Next();
        }

        private void ButtonMethodLeft_Click(object sender, EventArgs e)
        {
            RollingButtonMethod.Previous();
        }

        private void RollingButtonMethod_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The index is read from the event args rather than from the control and cast to
            // DatabaseMatchingMethod, so the item order has to match the enum.
            _CurrentSelectedSystem.Miscellaneous.Method =
                (Miscellaneous.DatabaseMatchingMethod)e.Selected;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxSaveMissing_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Stores the checkbox state in SaveFCRCMissing and saves.
            _CurrentSelectedSystem.Miscellaneous.SaveFCRCMissing = CheckBoxSaveMissing.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxRegionStrictMode_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            // StrictRegionList takes the checkbox state directly.
            _CurrentSelectedSystem.Miscellaneous.StrictRegionList = CheckBoxRegionStrictMode.Checked;
            _Manager.SaveConfiguration();
        }

        private void ClearCache(bool gameinfo, bool media)
        {
            // The flag is set before the window and task start, so the clear-all button ignores
            // clicks until the task's finally block resets it.
            _CacheCleaningInProgress = true;

            // The progress window is shown and brought forward, and the same object is handed to
            // CleanCache through its IUpdateProgress interface.
            Update window = new Update(_Manager) { Text = Resources.MainWindow_ClearCache_CleaningCache };
            window.Show();
            window.BringToFront();
            IUpdateProgress update = window;

            // Cleaning runs on a pool thread, so ClearCache returns as soon as the task is queued
            // and the UI thread is not blocked.
            Task.Run(() =>
            {
                try
                {
                    // _CurrentSelectedSystem is read when the task runs, not when ClearCache was
                    // called, so the SystemId comes from whichever system is selected at that
                    // moment.
                    _Manager.CleanCache(update, gameinfo, media, _CurrentSelectedSystem.SystemId);
                    // Finish is reported only after CleanCache returns without throwing.
                    update.NotifyUpdateState(UpdateState.Finish);
                }
                catch
                {
                    // On any exception the window is closed through BeginInvoke, which queues
                    // Close onto the window's UI thread because this code runs on a pool thread.
                    // The exception is not rethrown here.
                    window.BeginInvoke((Action)window.Close);
                }
                finally
                {
                    // Resetting the flag in finally frees the button after both success and
                    // failure.
                    _CacheCleaningInProgress = false;
                }
            });
        }

        private void RaisedButtonClearAllCaches_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a clean is running. Otherwise both game information and
            // media are cleared for the selected system.
            if(!_CacheCleaningInProgress)
                ClearCache(true, true);
        }
    }
}
