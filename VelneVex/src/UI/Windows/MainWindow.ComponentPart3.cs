/*
 * Builds more of the main window's controls: it nests them in panels, applies resources by name,
 * sets skin properties and hooks up event handlers.
 */
using System.Drawing;
using System.Windows.Forms;

using MaterialSkin;
using MaterialSkin.Controls;

using JaltevanLibrary2.Scraping.Reporting;

using VelneVex.Logging;
using VelneVex.Tooling;

namespace VelneVex.UI.Windows {
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback {

        /// <summary>
        /// All three radio boxes in each case group share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            LabelAutoHide.Name = "LabelAutoHide";
            // 
            // PanelAutoFavorite
            // 
            PanelAutoFavorite.Controls.Add(CheckBoxAutoFavoriteTopStaff);
            PanelAutoFavorite.Controls.Add(ButtonAutoFavoriteRatingInc);
            PanelAutoFavorite.Controls.Add(ButtonAutoFavoriteRatingDec);
            PanelAutoFavorite.Controls.Add(RollingButtonAutoFavoriteRating);
            PanelAutoFavorite.Controls.Add(EditFavoriteContainingWords);
            PanelAutoFavorite.Controls.Add(CheckBoxFavoriteContainingWords);
            PanelAutoFavorite.Controls.Add(CheckBoxFavoriteRating);
            PanelAutoFavorite.Controls.Add(LabelAutoFavorite);
            resources.ApplyResources(PanelAutoFavorite, "PanelAutoFavorite");
            PanelAutoFavorite.Name = "PanelAutoFavorite";
            // 
            // CheckBoxAutoFavoriteTopStaff
            // 
            resources.ApplyResources(CheckBoxAutoFavoriteTopStaff, "CheckBoxAutoFavoriteTopStaff");
            CheckBoxAutoFavoriteTopStaff.Depth = 0;
            CheckBoxAutoFavoriteTopStaff.MouseLocation = new Point(-1, -1);
            CheckBoxAutoFavoriteTopStaff.MouseState = MouseState.HOVER;
            CheckBoxAutoFavoriteTopStaff.Name = "CheckBoxAutoFavoriteTopStaff";
            CheckBoxAutoFavoriteTopStaff.Ripple = true;
            CheckBoxAutoFavoriteTopStaff.UseVisualStyleBackColor = true;
            CheckBoxAutoFavoriteTopStaff.CheckedChanged += CheckBoxAutoFavoriteTopStaff_CheckedChanged;
            // 
            // ButtonAutoFavoriteRatingInc
            // 
            resources.ApplyResources(ButtonAutoFavoriteRatingInc, "ButtonAutoFavoriteRatingInc");
            ButtonAutoFavoriteRatingInc.Depth = 0;
            ButtonAutoFavoriteRatingInc.Icon = global::VelneVex.Properties.Resources.iconright;
            ButtonAutoFavoriteRatingInc.MouseState = MouseState.HOVER;
            ButtonAutoFavoriteRatingInc.Name = "ButtonAutoFavoriteRatingInc";
            ButtonAutoFavoriteRatingInc.Primary = true;
            ButtonAutoFavoriteRatingInc.UseVisualStyleBackColor = true;
            ButtonAutoFavoriteRatingInc.Click += ButtonAutoFavoriteRatingInc_Click;
            // 
            // ButtonAutoFavoriteRatingDec
            // 
            resources.ApplyResources(ButtonAutoFavoriteRatingDec, "ButtonAutoFavoriteRatingDec");
            ButtonAutoFavoriteRatingDec.Depth = 0;
            ButtonAutoFavoriteRatingDec.Icon = global::VelneVex.Properties.Resources.iconleft;
            ButtonAutoFavoriteRatingDec.MouseState = MouseState.HOVER;
            ButtonAutoFavoriteRatingDec.Name = "ButtonAutoFavoriteRatingDec";
            ButtonAutoFavoriteRatingDec.Primary = true;
            ButtonAutoFavoriteRatingDec.UseVisualStyleBackColor = true;
            ButtonAutoFavoriteRatingDec.Click += ButtonAutoFavoriteRatingDec_Click;
            // 
            // RollingButtonAutoFavoriteRating
            // 
            resources.ApplyResources(RollingButtonAutoFavoriteRating, "RollingButtonAutoFavoriteRating");
            RollingButtonAutoFavoriteRating.Depth = 0;
            RollingButtonAutoFavoriteRating.Icon = global::VelneVex.Properties.Resources.iconroll;
            RollingButtonAutoFavoriteRating.MouseState = MouseState.HOVER;
            RollingButtonAutoFavoriteRating.Name = "RollingButtonAutoFavoriteRating";
            RollingButtonAutoFavoriteRating.Primary = true;
            RollingButtonAutoFavoriteRating.Selected = 0;
            RollingButtonAutoFavoriteRating.Text = "40%";
            RollingButtonAutoFavoriteRating.UseVisualStyleBackColor = true;
            RollingButtonAutoFavoriteRating.OnSelectionChanged += RollingButtonAutoFavoriteRating_OnSelectionChanged;
            // 
            // EditFavoriteContainingWords
            // 
            EditFavoriteContainingWords.Depth = 0;
            resources.ApplyResources(EditFavoriteContainingWords, "EditFavoriteContainingWords");
            EditFavoriteContainingWords.MaxLength = 32767;
            EditFavoriteContainingWords.MouseState = MouseState.HOVER;
            EditFavoriteContainingWords.Name = "EditFavoriteContainingWords";
            EditFavoriteContainingWords.PasswordChar = '\0';
            EditFavoriteContainingWords.SelectedText = "";
            EditFavoriteContainingWords.SelectionLength = 0;
            EditFavoriteContainingWords.SelectionStart = 0;
            EditFavoriteContainingWords.TabStop = false;
            EditFavoriteContainingWords.TextAlign = HorizontalAlignment.Left;
            EditFavoriteContainingWords.UseSystemPasswordChar = false;
            EditFavoriteContainingWords.TextChanged += EditFavoriteContainingWords_TextChanged;
            // 
            // CheckBoxFavoriteContainingWords
            // 
            resources.ApplyResources(CheckBoxFavoriteContainingWords, "CheckBoxFavoriteContainingWords");
            CheckBoxFavoriteContainingWords.Depth = 0;
            CheckBoxFavoriteContainingWords.MouseLocation = new Point(-1, -1);
            CheckBoxFavoriteContainingWords.MouseState = MouseState.HOVER;
            CheckBoxFavoriteContainingWords.Name = "CheckBoxFavoriteContainingWords";
            CheckBoxFavoriteContainingWords.Ripple = true;
            CheckBoxFavoriteContainingWords.UseVisualStyleBackColor = true;
            CheckBoxFavoriteContainingWords.CheckedChanged += CheckBoxFavoriteContainingWords_CheckedChanged;
            // 
            // CheckBoxFavoriteRating
            // 
            resources.ApplyResources(CheckBoxFavoriteRating, "CheckBoxFavoriteRating");
            CheckBoxFavoriteRating.Depth = 0;
            CheckBoxFavoriteRating.MouseLocation = new Point(-1, -1);
            CheckBoxFavoriteRating.MouseState = MouseState.HOVER;
            CheckBoxFavoriteRating.Name = "CheckBoxFavoriteRating";
            CheckBoxFavoriteRating.Ripple = true;
            CheckBoxFavoriteRating.UseVisualStyleBackColor = true;
            CheckBoxFavoriteRating.CheckedChanged += CheckBoxFavoriteRating_CheckedChanged;
            // 
            // LabelAutoFavorite
            // 
            LabelAutoFavorite.Depth = 0;
            resources.ApplyResources(LabelAutoFavorite, "LabelAutoFavorite");
            LabelAutoFavorite.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelAutoFavorite.MouseState = MouseState.HOVER;
            LabelAutoFavorite.Name = "LabelAutoFavorite";
            // 
            // PanelDestinationFolder
            // 
            PanelDestinationFolder.Controls.Add(LabelFolderEntries);
            PanelDestinationFolder.Controls.Add(RollingButtonProcessFolders);
            PanelDestinationFolder.Controls.Add(RollingButtonProcessFoldersInc);
            PanelDestinationFolder.Controls.Add(RollingButtonProcessFoldersDec);
            PanelDestinationFolder.Controls.Add(LabelDestinationFolder);
            PanelDestinationFolder.Controls.Add(EditDestinationFolder);
            PanelDestinationFolder.Controls.Add(ButtonDestinationFolder);
            resources.ApplyResources(PanelDestinationFolder, "PanelDestinationFolder");
            PanelDestinationFolder.Name = "PanelDestinationFolder";
            // 
            // LabelFolderEntries
            // 
            LabelFolderEntries.Depth = 0;
            resources.ApplyResources(LabelFolderEntries, "LabelFolderEntries");
            LabelFolderEntries.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelFolderEntries.MouseState = MouseState.HOVER;
            LabelFolderEntries.Name = "LabelFolderEntries";
            // 
            // RollingButtonProcessFolders
            // 
            resources.ApplyResources(RollingButtonProcessFolders, "RollingButtonProcessFolders");
            RollingButtonProcessFolders.Depth = 0;
            RollingButtonProcessFolders.Icon = global::VelneVex.Properties.Resources.iconroll;
            RollingButtonProcessFolders.MouseState = MouseState.HOVER;
            RollingButtonProcessFolders.Name = "RollingButtonProcessFolders";
            RollingButtonProcessFolders.Primary = true;
            RollingButtonProcessFolders.Selected = -1;
            RollingButtonProcessFolders.UseVisualStyleBackColor = true;
            RollingButtonProcessFolders.OnSelectionChanged += RollingButtonProcessFolders_OnSelectionChanged;
            // 
            // RollingButtonProcessFoldersInc
            // 
            resources.ApplyResources(RollingButtonProcessFoldersInc, "RollingButtonProcessFoldersInc");
            RollingButtonProcessFoldersInc.Depth = 0;
            RollingButtonProcessFoldersInc.Icon = global::VelneVex.Properties.Resources.iconright;
            RollingButtonProcessFoldersInc.MouseState = MouseState.HOVER;
            RollingButtonProcessFoldersInc.Name = "RollingButtonProcessFoldersInc";
            RollingButtonProcessFoldersInc.Primary = true;
            RollingButtonProcessFoldersInc.UseVisualStyleBackColor = true;
            RollingButtonProcessFoldersInc.Click += RollingButtonProcessFoldersInc_Click;
            // 
            // RollingButtonProcessFoldersDec
            // 
            resources.ApplyResources(RollingButtonProcessFoldersDec, "RollingButtonProcessFoldersDec");
            RollingButtonProcessFoldersDec.Depth = 0;
            RollingButtonProcessFoldersDec.Icon = global::VelneVex.Properties.Resources.iconleft;
            RollingButtonProcessFoldersDec.MouseState = MouseState.HOVER;
            RollingButtonProcessFoldersDec.Name = "RollingButtonProcessFoldersDec";
            RollingButtonProcessFoldersDec.Primary = true;
            RollingButtonProcessFoldersDec.UseVisualStyleBackColor = true;
            RollingButtonProcessFoldersDec.Click += RollingButtonProcessFoldersDec_Click;
            // 
            // LabelDestinationFolder
            // 
            LabelDestinationFolder.Depth = 0;
            resources.ApplyResources(LabelDestinationFolder, "LabelDestinationFolder");
            LabelDestinationFolder.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelDestinationFolder.MouseState = MouseState.HOVER;
            LabelDestinationFolder.Name = "LabelDestinationFolder";
            // 
            // EditDestinationFolder
            // 
            EditDestinationFolder.Depth = 0;
            resources.ApplyResources(EditDestinationFolder, "EditDestinationFolder");
            EditDestinationFolder.MaxLength = 32767;
            EditDestinationFolder.MouseState = MouseState.HOVER;
            EditDestinationFolder.Name = "EditDestinationFolder";
            EditDestinationFolder.PasswordChar = '\0';
            EditDestinationFolder.SelectedText = "";
            EditDestinationFolder.SelectionLength = 0;
            EditDestinationFolder.SelectionStart = 0;
            EditDestinationFolder.TabStop = false;
            EditDestinationFolder.TextAlign = HorizontalAlignment.Left;
            EditDestinationFolder.UseSystemPasswordChar = false;
            EditDestinationFolder.TextChanged += EditDestinationFolder_TextChanged;
            // 
            // ButtonDestinationFolder
            // 
            resources.ApplyResources(ButtonDestinationFolder, "ButtonDestinationFolder");
            ButtonDestinationFolder.Depth = 0;
            ButtonDestinationFolder.Icon = global::VelneVex.Properties.Resources.iconfile;
            ButtonDestinationFolder.MouseState = MouseState.HOVER;
            ButtonDestinationFolder.Name = "ButtonDestinationFolder";
            ButtonDestinationFolder.Primary = true;
            ButtonDestinationFolder.UseVisualStyleBackColor = true;
            ButtonDestinationFolder.Click += ButtonDestinationFolder_Click;
            // 
            // PanelGameListType
            // 
            PanelGameListType.Controls.Add(LabelGamelistTypeMask);
            PanelGameListType.Controls.Add(ButtonGamelistBehaviorInc);
            PanelGameListType.Controls.Add(ButtonGamelistBehaviorDec);
            PanelGameListType.Controls.Add(RollingButtonGamelistBehavior);
            PanelGameListType.Controls.Add(CheckBoxOptimizeGameFile);
            PanelGameListType.Controls.Add(ButtonGamelistInc);
            PanelGameListType.Controls.Add(ButtonGamelistDec);
            PanelGameListType.Controls.Add(RollingButtonGamelist);
            PanelGameListType.Controls.Add(materialLabel1);
            resources.ApplyResources(PanelGameListType, "PanelGameListType");
            PanelGameListType.Name = "PanelGameListType";
            // 
            // LabelGamelistTypeMask
            // 
            LabelGamelistTypeMask.BackColor = Color.Transparent;
            LabelGamelistTypeMask.BorderStyle = BorderStyle.FixedSingle;
            LabelGamelistTypeMask.Depth = 0;
            resources.ApplyResources(LabelGamelistTypeMask, "LabelGamelistTypeMask");
            LabelGamelistTypeMask.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelGamelistTypeMask.MouseState = MouseState.HOVER;
            LabelGamelistTypeMask.Name = "LabelGamelistTypeMask";
            // 
            // ButtonGamelistBehaviorInc
            // 
            resources.ApplyResources(ButtonGamelistBehaviorInc, "ButtonGamelistBehaviorInc");
            ButtonGamelistBehaviorInc.Depth = 0;
            ButtonGamelistBehaviorInc.Icon = global::VelneVex.Properties.Resources.iconright;
            ButtonGamelistBehaviorInc.MouseState = MouseState.HOVER;
            ButtonGamelistBehaviorInc.Name = "ButtonGamelistBehaviorInc";
            ButtonGamelistBehaviorInc.Primary = true;
            ButtonGamelistBehaviorInc.UseVisualStyleBackColor = true;
            ButtonGamelistBehaviorInc.Click += ButtonGamelistBehaviorInc_Click;
            // 
            // ButtonGamelistBehaviorDec
            // 
            resources.ApplyResources(ButtonGamelistBehaviorDec, "ButtonGamelistBehaviorDec");
            ButtonGamelistBehaviorDec.Depth = 0;
            ButtonGamelistBehaviorDec.Icon = global::VelneVex.Properties.Resources.iconleft;
            ButtonGamelistBehaviorDec.MouseState = MouseState.HOVER;
            ButtonGamelistBehaviorDec.Name = "ButtonGamelistBehaviorDec";
            ButtonGamelistBehaviorDec.Primary = true;
            ButtonGamelistBehaviorDec.UseVisualStyleBackColor = true;
            ButtonGamelistBehaviorDec.Click += ButtonGamelistBehaviorDec_Click;
            // 
            // RollingButtonGamelistBehavior
            // 
            resources.ApplyResources(RollingButtonGamelistBehavior, "RollingButtonGamelistBehavior");
            RollingButtonGamelistBehavior.Depth = 0;
            RollingButtonGamelistBehavior.Icon = global::VelneVex.Properties.Resources.iconroll;
            RollingButtonGamelistBehavior.MouseState = MouseState.HOVER;
            RollingButtonGamelistBehavior.Name = "RollingButtonGamelistBehavior";
            RollingButtonGamelistBehavior.Primary = true;
            RollingButtonGamelistBehavior.Selected = 0;
            RollingButtonGamelistBehavior.Text = "Backup existing, then create new";
            RollingButtonGamelistBehavior.UseVisualStyleBackColor = true;
            RollingButtonGamelistBehavior.OnSelectionChanged += RollingButtonGamelistBehavior_OnSelectionChanged;
            // 
            // CheckBoxOptimizeGameFile
            // 
            resources.ApplyResources(CheckBoxOptimizeGameFile, "CheckBoxOptimizeGameFile");
            CheckBoxOptimizeGameFile.Depth = 0;
            CheckBoxOptimizeGameFile.MouseLocation = new Point(-1, -1);
            CheckBoxOptimizeGameFile.MouseState = MouseState.HOVER;
            CheckBoxOptimizeGameFile.Name = "CheckBoxOptimizeGameFile";
            CheckBoxOptimizeGameFile.Ripple = true;
            CheckBoxOptimizeGameFile.UseVisualStyleBackColor = true;
            CheckBoxOptimizeGameFile.CheckedChanged += ChedkBoxOptimizeGameFile_CheckedChanged;
            // 
            // ButtonGamelistInc
            // 
            resources.ApplyResources(ButtonGamelistInc, "ButtonGamelistInc");
            ButtonGamelistInc.Depth = 0;
            ButtonGamelistInc.Icon = global::VelneVex.Properties.Resources.iconright;
            ButtonGamelistInc.MouseState = MouseState.HOVER;
            ButtonGamelistInc.Name = "ButtonGamelistInc";
            ButtonGamelistInc.Primary = true;
            ButtonGamelistInc.UseVisualStyleBackColor = true;
            ButtonGamelistInc.Click += ButtonGamelistInc_Click;
            // 
            // ButtonGamelistDec
            // 
            resources.ApplyResources(ButtonGamelistDec, "ButtonGamelistDec");
            ButtonGamelistDec.Depth = 0;
            ButtonGamelistDec.Icon = global::VelneVex.Properties.Resources.iconleft;
            ButtonGamelistDec.MouseState = MouseState.HOVER;
            ButtonGamelistDec.Name = "ButtonGamelistDec";
            ButtonGamelistDec.Primary = true;
            ButtonGamelistDec.UseVisualStyleBackColor = true;
            ButtonGamelistDec.Click += ButtonGamelistDec_Click;
            // 
            // RollingButtonGamelist
            // 
            resources.ApplyResources(RollingButtonGamelist, "RollingButtonGamelist");
            RollingButtonGamelist.Depth = 0;
            RollingButtonGamelist.Icon = global::VelneVex.Properties.Resources.iconroll;
            RollingButtonGamelist.MouseState = MouseState.HOVER;
            RollingButtonGamelist.Name = "RollingButtonGamelist";
            RollingButtonGamelist.Primary = true;
            RollingButtonGamelist.Selected = 3;
            RollingButtonGamelist.Text = "Logiqx ROM Management File (.DAT file)";
            RollingButtonGamelist.UseVisualStyleBackColor = true;
            RollingButtonGamelist.OnSelectionChanged += RollingButtonGamelist_OnSelectionChanged;
            // 
            // materialLabel1
            // 
            materialLabel1.Depth = 0;
            resources.ApplyResources(materialLabel1, "materialLabel1");
            materialLabel1.ForeColor = Color.FromArgb(222, 0, 0, 0);
            materialLabel1.MouseState = MouseState.HOVER;
            materialLabel1.Name = "materialLabel1";
            // 
            // PanelGameListSpecifyConfig
            // 
            PanelGameListSpecifyConfig.Controls.Add(CheckBoxGameListSpecificConfig);
            PanelGameListSpecifyConfig.Controls.Add(LabelGameListSpecificConfigWarning);
            resources.ApplyResources(PanelGameListSpecifyConfig, "PanelGameListSpecifyConfig");
            PanelGameListSpecifyConfig.Name = "PanelGameListSpecifyConfig";
            // 
            // CheckBoxGameListSpecificConfig
            // 
            resources.ApplyResources(CheckBoxGameListSpecificConfig, "CheckBoxGameListSpecificConfig");
            CheckBoxGameListSpecificConfig.BackColor = Color.Transparent;
            CheckBoxGameListSpecificConfig.Depth = 0;
            CheckBoxGameListSpecificConfig.MouseLocation = new Point(-1, -1);
            CheckBoxGameListSpecificConfig.MouseState = MouseState.HOVER;
            CheckBoxGameListSpecificConfig.Name = "CheckBoxGameListSpecificConfig";
            CheckBoxGameListSpecificConfig.Ripple = true;
            CheckBoxGameListSpecificConfig.UseVisualStyleBackColor = false;
            CheckBoxGameListSpecificConfig.CheckedChanged += CheckBoxGameListSpecificConfig_CheckedChanged;
            // 
            // LabelGameListSpecificConfigWarning
            // 
            LabelGameListSpecificConfigWarning.BackColor = Color.FromArgb(128, 255, 0, 0);
            LabelGameListSpecificConfigWarning.Depth = 0;
            resources.ApplyResources(LabelGameListSpecificConfigWarning, "LabelGameListSpecificConfigWarning");
            LabelGameListSpecificConfigWarning.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelGameListSpecificConfigWarning.MouseState = MouseState.HOVER;
            LabelGameListSpecificConfigWarning.Name = "LabelGameListSpecificConfigWarning";
            // 
            // materialVerticalScrollbar2
            // 
            materialVerticalScrollbar2.Depth = 0;
            resources.ApplyResources(materialVerticalScrollbar2, "materialVerticalScrollbar2");
            materialVerticalScrollbar2.LinkedPanel = PanelScrollGamelistInner;
            materialVerticalScrollbar2.MouseState = MouseState.HOVER;
            materialVerticalScrollbar2.Name = "materialVerticalScrollbar2";
            // 
            // TabMetadata
            // 
            TabMetadata.Controls.Add(PanelScrollMetadataOuter);
            TabMetadata.Controls.Add(materialVerticalScrollbar3);
            resources.ApplyResources(TabMetadata, "TabMetadata");
            TabMetadata.Name = "TabMetadata";
            TabMetadata.UseVisualStyleBackColor = true;
            // 
            // PanelScrollMetadataOuter
            // 
            PanelScrollMetadataOuter.Controls.Add(PanelScrollMetadataInner);
            resources.ApplyResources(PanelScrollMetadataOuter, "PanelScrollMetadataOuter");
            PanelScrollMetadataOuter.Name = "PanelScrollMetadataOuter";
            // 
            // PanelScrollMetadataInner
            // 
            resources.ApplyResources(PanelScrollMetadataInner, "PanelScrollMetadataInner");
            PanelScrollMetadataInner.Controls.Add(PictureBoxMetaData);
            PanelScrollMetadataInner.Controls.Add(PanelNameDecorations);
            PanelScrollMetadataInner.Controls.Add(PanelGenreCase);
            PanelScrollMetadataInner.Controls.Add(PanelDescriptionCase);
            PanelScrollMetadataInner.Controls.Add(PanelNameCase);
            PanelScrollMetadataInner.Controls.Add(PanelTextCaseTitle);
            PanelScrollMetadataInner.Controls.Add(PanelMetadataSpecifyConfig);
            PanelScrollMetadataInner.Name = "PanelScrollMetadataInner";
            // 
            // PictureBoxMetaData
            // 
            PictureBoxMetaData.BackColor = Color.Transparent;
            resources.ApplyResources(PictureBoxMetaData, "PictureBoxMetaData");
            PictureBoxMetaData.Colorized = true;
            PictureBoxMetaData.Depth = 0;
            PictureBoxMetaData.FadeTo = AnchorStyles.Bottom;
            PictureBoxMetaData.FadeWidth = 48;
            PictureBoxMetaData.Image = global::VelneVex.Properties.Resources.metadata;
            PictureBoxMetaData.MouseState = MouseState.HOVER;
            PictureBoxMetaData.Name = "PictureBoxMetaData";
            PictureBoxMetaData.TabStop = false;
            // 
            // PanelNameDecorations
            // 
            PanelNameDecorations.Controls.Add(CheckBoxUseFilenameRegions);
            PanelNameDecorations.Controls.Add(CheckBoxDoNotIncludeSynopsis);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationKeepFilenameDecoration);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationKeepUndecoratedFilename);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationCloneType);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationSupport);
            PanelNameDecorations.Controls.Add(CheckBoxMoveArticles);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationAlternate);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationBest);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationClone);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationBeta);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationDemo);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationPrototype);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationTranslation);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationHack);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationUnlicensed);
            PanelNameDecorations.Controls.Add(CheckBoxNameDecorationRegion);
            PanelNameDecorations.Controls.Add(LabelNameDecorations);
            resources.ApplyResources(PanelNameDecorations, "PanelNameDecorations");
            PanelNameDecorations.Name = "PanelNameDecorations";
            // 
            // CheckBoxUseFilenameRegions
            // 
            resources.ApplyResources(CheckBoxUseFilenameRegions, "CheckBoxUseFilenameRegions");
            CheckBoxUseFilenameRegions.Depth = 0;
            CheckBoxUseFilenameRegions.MouseLocation = new Point(-1, -1);
            CheckBoxUseFilenameRegions.MouseState = MouseState.HOVER;
            CheckBoxUseFilenameRegions.Name = "CheckBoxUseFilenameRegions";
            CheckBoxUseFilenameRegions.Ripple = true;
            CheckBoxUseFilenameRegions.UseVisualStyleBackColor = true;
            CheckBoxUseFilenameRegions.CheckedChanged += CheckBoxUseFilenameRegions_CheckedChanged;
            // 
            // CheckBoxDoNotIncludeSynopsis
            // 
            resources.ApplyResources(CheckBoxDoNotIncludeSynopsis, "CheckBoxDoNotIncludeSynopsis");
            CheckBoxDoNotIncludeSynopsis.Depth = 0;
            CheckBoxDoNotIncludeSynopsis.MouseLocation = new Point(-1, -1);
            CheckBoxDoNotIncludeSynopsis.MouseState = MouseState.HOVER;
            CheckBoxDoNotIncludeSynopsis.Name = "CheckBoxDoNotIncludeSynopsis";
            CheckBoxDoNotIncludeSynopsis.Ripple = true;
            CheckBoxDoNotIncludeSynopsis.UseVisualStyleBackColor = true;
            CheckBoxDoNotIncludeSynopsis.CheckedChanged += CheckBoxDoNotIncludeSynopsis_CheckedChanged;
            // 
            // CheckBoxNameDecorationKeepFilenameDecoration
            // 
            resources.ApplyResources(CheckBoxNameDecorationKeepFilenameDecoration, "CheckBoxNameDecorationKeepFilenameDecoration");
            CheckBoxNameDecorationKeepFilenameDecoration.Depth = 0;
            CheckBoxNameDecorationKeepFilenameDecoration.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationKeepFilenameDecoration.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationKeepFilenameDecoration.Name = "CheckBoxNameDecorationKeepFilenameDecoration";
            CheckBoxNameDecorationKeepFilenameDecoration.Ripple = true;
            CheckBoxNameDecorationKeepFilenameDecoration.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationKeepFilenameDecoration.CheckedChanged += CheckBoxNameDecorationKeepFilenameDecoration_CheckedChanged;
            // 
            // CheckBoxNameDecorationKeepUndecoratedFilename
            // 
            resources.ApplyResources(CheckBoxNameDecorationKeepUndecoratedFilename, "CheckBoxNameDecorationKeepUndecoratedFilename");
            CheckBoxNameDecorationKeepUndecoratedFilename.Depth = 0;
            CheckBoxNameDecorationKeepUndecoratedFilename.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationKeepUndecoratedFilename.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationKeepUndecoratedFilename.Name = "CheckBoxNameDecorationKeepUndecoratedFilename";
            CheckBoxNameDecorationKeepUndecoratedFilename.Ripple = true;
            CheckBoxNameDecorationKeepUndecoratedFilename.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationKeepUndecoratedFilename.CheckedChanged += CheckBoxNameDecorationKeepUndecoratedFilename_CheckedChanged;
            // 
            // CheckBoxNameDecorationCloneType
            // 
            resources.ApplyResources(CheckBoxNameDecorationCloneType, "CheckBoxNameDecorationCloneType");
            CheckBoxNameDecorationCloneType.Depth = 0;
            CheckBoxNameDecorationCloneType.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationCloneType.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationCloneType.Name = "CheckBoxNameDecorationCloneType";
            CheckBoxNameDecorationCloneType.Ripple = true;
            CheckBoxNameDecorationCloneType.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationCloneType.CheckedChanged += CheckBoxNameDecorationCloneType_CheckedChanged;
            // 
            // CheckBoxNameDecorationSupport
            // 
            resources.ApplyResources(CheckBoxNameDecorationSupport, "CheckBoxNameDecorationSupport");
            CheckBoxNameDecorationSupport.Depth = 0;
            CheckBoxNameDecorationSupport.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationSupport.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationSupport.Name = "CheckBoxNameDecorationSupport";
            CheckBoxNameDecorationSupport.Ripple = true;
            CheckBoxNameDecorationSupport.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationSupport.CheckedChanged += CheckBoxNameDecorationSupport_CheckedChanged;
            // 
            // CheckBoxMoveArticles
            // 
            resources.ApplyResources(CheckBoxMoveArticles, "CheckBoxMoveArticles");
            CheckBoxMoveArticles.Depth = 0;
            CheckBoxMoveArticles.MouseLocation = new Point(-1, -1);
            CheckBoxMoveArticles.MouseState = MouseState.HOVER;
            CheckBoxMoveArticles.Name = "CheckBoxMoveArticles";
            CheckBoxMoveArticles.Ripple = true;
            CheckBoxMoveArticles.UseVisualStyleBackColor = true;
            CheckBoxMoveArticles.CheckedChanged += CheckBoxMoveArticles_CheckedChanged;
            // 
            // CheckBoxNameDecorationAlternate
            // 
            resources.ApplyResources(CheckBoxNameDecorationAlternate, "CheckBoxNameDecorationAlternate");
            CheckBoxNameDecorationAlternate.Depth = 0;
            CheckBoxNameDecorationAlternate.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationAlternate.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationAlternate.Name = "CheckBoxNameDecorationAlternate";
            CheckBoxNameDecorationAlternate.Ripple = true;
            CheckBoxNameDecorationAlternate.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationAlternate.CheckedChanged += CheckBoxNameDecorationAlternate_CheckedChanged;
            // 
            // CheckBoxNameDecorationBest
            // 
            resources.ApplyResources(CheckBoxNameDecorationBest, "CheckBoxNameDecorationBest");
            CheckBoxNameDecorationBest.Depth = 0;
            CheckBoxNameDecorationBest.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationBest.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationBest.Name = "CheckBoxNameDecorationBest";
            CheckBoxNameDecorationBest.Ripple = true;
            CheckBoxNameDecorationBest.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationBest.CheckedChanged += CheckBoxNameDecorationBest_CheckedChanged;
            // 
            // CheckBoxNameDecorationClone
            // 
            resources.ApplyResources(CheckBoxNameDecorationClone, "CheckBoxNameDecorationClone");
            CheckBoxNameDecorationClone.Depth = 0;
            CheckBoxNameDecorationClone.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationClone.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationClone.Name = "CheckBoxNameDecorationClone";
            CheckBoxNameDecorationClone.Ripple = true;
            CheckBoxNameDecorationClone.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationClone.CheckedChanged += CheckBoxNameDecorationClone_CheckedChanged;
            // 
            // CheckBoxNameDecorationBeta
            // 
            resources.ApplyResources(CheckBoxNameDecorationBeta, "CheckBoxNameDecorationBeta");
            CheckBoxNameDecorationBeta.Depth = 0;
            CheckBoxNameDecorationBeta.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationBeta.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationBeta.Name = "CheckBoxNameDecorationBeta";
            CheckBoxNameDecorationBeta.Ripple = true;
            CheckBoxNameDecorationBeta.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationBeta.CheckedChanged += CheckBoxNameDecorationBeta_CheckedChanged;
            // 
            // CheckBoxNameDecorationDemo
            // 
            resources.ApplyResources(CheckBoxNameDecorationDemo, "CheckBoxNameDecorationDemo");
            CheckBoxNameDecorationDemo.Depth = 0;
            CheckBoxNameDecorationDemo.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationDemo.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationDemo.Name = "CheckBoxNameDecorationDemo";
            CheckBoxNameDecorationDemo.Ripple = true;
            CheckBoxNameDecorationDemo.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationDemo.CheckedChanged += CheckBoxNameDecorationDemo_CheckedChanged;
            // 
            // CheckBoxNameDecorationPrototype
            // 
            resources.ApplyResources(CheckBoxNameDecorationPrototype, "CheckBoxNameDecorationPrototype");
            CheckBoxNameDecorationPrototype.Depth = 0;
            CheckBoxNameDecorationPrototype.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationPrototype.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationPrototype.Name = "CheckBoxNameDecorationPrototype";
            CheckBoxNameDecorationPrototype.Ripple = true;
            CheckBoxNameDecorationPrototype.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationPrototype.CheckedChanged += CheckBoxNameDecorationPrototype_CheckedChanged;
            // 
            // CheckBoxNameDecorationTranslation
            // 
            resources.ApplyResources(CheckBoxNameDecorationTranslation, "CheckBoxNameDecorationTranslation");
            CheckBoxNameDecorationTranslation.Depth = 0;
            CheckBoxNameDecorationTranslation.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationTranslation.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationTranslation.Name = "CheckBoxNameDecorationTranslation";
            CheckBoxNameDecorationTranslation.Ripple = true;
            CheckBoxNameDecorationTranslation.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationTranslation.CheckedChanged += CheckBoxNameDecorationTranslation_CheckedChanged;
            // 
            // CheckBoxNameDecorationHack
            // 
            resources.ApplyResources(CheckBoxNameDecorationHack, "CheckBoxNameDecorationHack");
            CheckBoxNameDecorationHack.Depth = 0;
            CheckBoxNameDecorationHack.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationHack.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationHack.Name = "CheckBoxNameDecorationHack";
            CheckBoxNameDecorationHack.Ripple = true;
            CheckBoxNameDecorationHack.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationHack.CheckedChanged += CheckBoxNameDecorationHack_CheckedChanged;
            // 
            // CheckBoxNameDecorationUnlicensed
            // 
            resources.ApplyResources(CheckBoxNameDecorationUnlicensed, "CheckBoxNameDecorationUnlicensed");
            CheckBoxNameDecorationUnlicensed.Depth = 0;
            CheckBoxNameDecorationUnlicensed.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationUnlicensed.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationUnlicensed.Name = "CheckBoxNameDecorationUnlicensed";
            CheckBoxNameDecorationUnlicensed.Ripple = true;
            CheckBoxNameDecorationUnlicensed.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationUnlicensed.CheckedChanged += CheckBoxNameDecorationUnlicensed_CheckedChanged;
            // 
            // CheckBoxNameDecorationRegion
            // 
            resources.ApplyResources(CheckBoxNameDecorationRegion, "CheckBoxNameDecorationRegion");
            CheckBoxNameDecorationRegion.Depth = 0;
            CheckBoxNameDecorationRegion.MouseLocation = new Point(-1, -1);
            CheckBoxNameDecorationRegion.MouseState = MouseState.HOVER;
            CheckBoxNameDecorationRegion.Name = "CheckBoxNameDecorationRegion";
            CheckBoxNameDecorationRegion.Ripple = true;
            CheckBoxNameDecorationRegion.UseVisualStyleBackColor = true;
            CheckBoxNameDecorationRegion.CheckedChanged += CheckBoxNameDecorationRegion_CheckedChanged;
            // 
            // LabelNameDecorations
            // 
            LabelNameDecorations.Depth = 0;
            resources.ApplyResources(LabelNameDecorations, "LabelNameDecorations");
            LabelNameDecorations.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelNameDecorations.MouseState = MouseState.HOVER;
            LabelNameDecorations.Name = "LabelNameDecorations";
            // 
            // PanelGenreCase
            // 
            PanelGenreCase.Controls.Add(RadioBoxGenreCaseUpper);
            PanelGenreCase.Controls.Add(RadioBoxGenreCaseLower);
            PanelGenreCase.Controls.Add(RadioBoxGenreCaseAsIs);
            PanelGenreCase.Controls.Add(LabelGenreCase);
            resources.ApplyResources(PanelGenreCase, "PanelGenreCase");
            PanelGenreCase.Name = "PanelGenreCase";
            // 
            // RadioBoxGenreCaseUpper
            // 
            resources.ApplyResources(RadioBoxGenreCaseUpper, "RadioBoxGenreCaseUpper");
            RadioBoxGenreCaseUpper.Depth = 0;
            RadioBoxGenreCaseUpper.MouseLocation = new Point(-1, -1);
            RadioBoxGenreCaseUpper.MouseState = MouseState.HOVER;
            RadioBoxGenreCaseUpper.Name = "RadioBoxGenreCaseUpper";
            RadioBoxGenreCaseUpper.Ripple = true;
            RadioBoxGenreCaseUpper.TabStop = true;
            RadioBoxGenreCaseUpper.UseVisualStyleBackColor = true;
            RadioBoxGenreCaseUpper.CheckedChanged += RadioBoxGenreCaseAsIs_CheckedChanged;
            // 
            // RadioBoxGenreCaseLower
            // 
            resources.ApplyResources(RadioBoxGenreCaseLower, "RadioBoxGenreCaseLower");
            RadioBoxGenreCaseLower.Depth = 0;
            RadioBoxGenreCaseLower.MouseLocation = new Point(-1, -1);
            RadioBoxGenreCaseLower.MouseState = MouseState.HOVER;
            RadioBoxGenreCaseLower.Name = "RadioBoxGenreCaseLower";
            RadioBoxGenreCaseLower.Ripple = true;
            RadioBoxGenreCaseLower.TabStop = true;
            RadioBoxGenreCaseLower.UseVisualStyleBackColor = true;
            RadioBoxGenreCaseLower.CheckedChanged += RadioBoxGenreCaseAsIs_CheckedChanged;
            // 
            // RadioBoxGenreCaseAsIs
            // 
            resources.ApplyResources(RadioBoxGenreCaseAsIs, "RadioBoxGenreCaseAsIs");
            RadioBoxGenreCaseAsIs.Depth = 0;
            RadioBoxGenreCaseAsIs.MouseLocation = new Point(-1, -1);
            RadioBoxGenreCaseAsIs.MouseState = MouseState.HOVER;
            RadioBoxGenreCaseAsIs.Name = "RadioBoxGenreCaseAsIs";
            RadioBoxGenreCaseAsIs.Ripple = true;
            RadioBoxGenreCaseAsIs.TabStop = true;
            RadioBoxGenreCaseAsIs.UseVisualStyleBackColor = true;
            RadioBoxGenreCaseAsIs.CheckedChanged += RadioBoxGenreCaseAsIs_CheckedChanged;
            // 
            // LabelGenreCase
            // 
            LabelGenreCase.Depth = 0;
            resources.ApplyResources(LabelGenreCase, "LabelGenreCase");
            LabelGenreCase.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelGenreCase.MouseState = MouseState.HOVER;
            LabelGenreCase.Name = "LabelGenreCase";
            // 
            // PanelDescriptionCase
            // 
            PanelDescriptionCase.Controls.Add(RadioBoxDescriptionCaseUpper);
            PanelDescriptionCase.Controls.Add(RadioBoxDescriptionCaseLower);
            PanelDescriptionCase.Controls.Add(RadioBoxDescriptionCaseAsIs);
            PanelDescriptionCase.Controls.Add(LabelDescriptionCase);
            resources.ApplyResources(PanelDescriptionCase, "PanelDescriptionCase");
            PanelDescriptionCase.Name = "PanelDescriptionCase";
            // 
            // RadioBoxDescriptionCaseUpper
            // 
            resources.ApplyResources(RadioBoxDescriptionCaseUpper, "RadioBoxDescriptionCaseUpper");
            RadioBoxDescriptionCaseUpper.Depth = 0;
            RadioBoxDescriptionCaseUpper.MouseLocation = new Point(-1, -1);
            RadioBoxDescriptionCaseUpper.MouseState = MouseState.HOVER;
            RadioBoxDescriptionCaseUpper.Name = "RadioBoxDescriptionCaseUpper";
            RadioBoxDescriptionCaseUpper.Ripple = true;
            RadioBoxDescriptionCaseUpper.TabStop = true;
            RadioBoxDescriptionCaseUpper.UseVisualStyleBackColor = true;
            RadioBoxDescriptionCaseUpper.CheckedChanged += RadioBoxDescriptionCaseAsIs_CheckedChanged;
            // 
            // RadioBoxDescriptionCaseLower
            // 
            resources.ApplyResources(RadioBoxDescriptionCaseLower, "RadioBoxDescriptionCaseLower");
            RadioBoxDescriptionCaseLower.Depth = 0;
            RadioBoxDescriptionCaseLower.MouseLocation = new Point(-1, -1);
            RadioBoxDescriptionCaseLower.MouseState = MouseState.HOVER;
            RadioBoxDescriptionCaseLower.Name = "RadioBoxDescriptionCaseLower";
            RadioBoxDescriptionCaseLower.Ripple = true;
            RadioBoxDescriptionCaseLower.TabStop = true;
            RadioBoxDescriptionCaseLower.UseVisualStyleBackColor = true;
            RadioBoxDescriptionCaseLower.CheckedChanged += RadioBoxDescriptionCaseAsIs_CheckedChanged;
            // 
            // RadioBoxDescriptionCaseAsIs
            // 
            resources.ApplyResources(RadioBoxDescriptionCaseAsIs, "RadioBoxDescriptionCaseAsIs");
            RadioBoxDescriptionCaseAsIs.Depth = 0;
            RadioBoxDescriptionCaseAsIs.MouseLocation = new Point(-1, -1);
            RadioBoxDescriptionCaseAsIs.MouseState = MouseState.HOVER;
            RadioBoxDescriptionCaseAsIs.Name = "RadioBoxDescriptionCaseAsIs";
            RadioBoxDescriptionCaseAsIs.Ripple = true;
            RadioBoxDescriptionCaseAsIs.TabStop = true;
            RadioBoxDescriptionCaseAsIs.UseVisualStyleBackColor = true;
            RadioBoxDescriptionCaseAsIs.CheckedChanged += RadioBoxDescriptionCaseAsIs_CheckedChanged;
            // 
            // LabelDescriptionCase
            // 
            LabelDescriptionCase.Depth = 0;
            resources.ApplyResources(LabelDescriptionCase, "LabelDescriptionCase");
            LabelDescriptionCase.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelDescriptionCase.MouseState = MouseState.HOVER;
            LabelDescriptionCase.Name = "LabelDescriptionCase";
            // 
            // PanelNameCase
            // 
            PanelNameCase.Controls.Add(RadioBoxNameCaseUpper);
            PanelNameCase.Controls.Add(RadioBoxNameCaseLower);
            PanelNameCase.Controls.Add(RadioBoxNameCaseAsIs);
            PanelNameCase.Controls.Add(LabelNameCase);
            resources.ApplyResources(PanelNameCase, "PanelNameCase");
            PanelNameCase.Name = "PanelNameCase";
            // 
            // RadioBoxNameCaseUpper
            // 
            resources.ApplyResources(RadioBoxNameCaseUpper, "RadioBoxNameCaseUpper");
            RadioBoxNameCaseUpper.Depth = 0;
            RadioBoxNameCaseUpper.MouseLocation = new Point(-1, -1);
            RadioBoxNameCaseUpper.MouseState = MouseState.HOVER;
            RadioBoxNameCaseUpper.Name = "RadioBoxNameCaseUpper";
            RadioBoxNameCaseUpper.Ripple = true;
            RadioBoxNameCaseUpper.TabStop = true;
            RadioBoxNameCaseUpper.UseVisualStyleBackColor = true;
            RadioBoxNameCaseUpper.CheckedChanged += RadioBoxNameCaseAsIs_CheckedChanged;
            // 
            // RadioBoxNameCaseLower
            // 
            resources.ApplyResources(RadioBoxNameCaseLower, "RadioBoxNameCaseLower");
            RadioBoxNameCaseLower.Depth = 0;
            RadioBoxNameCaseLower.MouseLocation = new Point(-1, -1);
            RadioBoxNameCaseLower.MouseState = MouseState.HOVER;
            RadioBoxNameCaseLower.Name = "RadioBoxNameCaseLower";
            RadioBoxNameCaseLower.Ripple = true;
            RadioBoxNameCaseLower.TabStop = true;
            RadioBoxNameCaseLower.UseVisualStyleBackColor = true;
            RadioBoxNameCaseLower.CheckedChanged += RadioBoxNameCaseAsIs_CheckedChanged;
            // 
            // RadioBoxNameCaseAsIs
            // 
            resources.ApplyResources(RadioBoxNameCaseAsIs, "RadioBoxNameCaseAsIs");
            RadioBoxNameCaseAsIs.Depth = 0;
            RadioBoxNameCaseAsIs.MouseLocation = new Point(-1, -1);
            RadioBoxNameCaseAsIs.MouseState = MouseState.HOVER;
            RadioBoxNameCaseAsIs.Name = "RadioBoxNameCaseAsIs";
            RadioBoxNameCaseAsIs.Ripple = true;
            RadioBoxNameCaseAsIs.TabStop = true;
            RadioBoxNameCaseAsIs.UseVisualStyleBackColor = true;
            RadioBoxNameCaseAsIs.CheckedChanged += RadioBoxNameCaseAsIs_CheckedChanged;
            // 
            // LabelNameCase
            // 
            LabelNameCase.Depth = 0;
            resources.ApplyResources(LabelNameCase, "LabelNameCase");
            LabelNameCase.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelNameCase.MouseState = MouseState.HOVER;
            LabelNameCase.Name = "LabelNameCase";
            // 
            // PanelTextCaseTitle
            // 
            PanelTextCaseTitle.Controls.Add(LabelTextCase);
            resources.ApplyResources(PanelTextCaseTitle, "PanelTextCaseTitle");
            PanelTextCaseTitle.Name = "PanelTextCaseTitle";
            // 
            // LabelTextCase
            // 
            LabelTextCase.Depth = 0;
            resources.ApplyResources(LabelTextCase, "LabelTextCase");
            LabelTextCase.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelTextCase.MouseState = MouseState.HOVER;
            LabelTextCase.Name = "LabelTextCase";
            // 
            // PanelMetadataSpecifyConfig
            // 
            PanelMetadataSpecifyConfig.Controls.Add(CheckBoxMetadataSpecificConfig);
            PanelMetadataSpecifyConfig.Controls.Add(LabelMetadataSpecificConfigWarning);
            resources.ApplyResources(PanelMetadataSpecifyConfig, "PanelMetadataSpecifyConfig");
            PanelMetadataSpecifyConfig.Name = "PanelMetadataSpecifyConfig";
            // 
            // CheckBoxMetadataSpecificConfig
            // 
            resources.ApplyResources(CheckBoxMetadataSpecificConfig, "CheckBoxMetadataSpecificConfig");
            CheckBoxMetadataSpecificConfig.BackColor = Color.Transparent;
            CheckBoxMetadataSpecificConfig.Depth = 0;
            CheckBoxMetadataSpecificConfig.MouseLocation = new Point(-1, -1);
            CheckBoxMetadataSpecificConfig.MouseState = MouseState.HOVER;
            CheckBoxMetadataSpecificConfig.Name = "CheckBoxMetadataSpecificConfig";
            CheckBoxMetadataSpecificConfig.Ripple = true;
            CheckBoxMetadataSpecificConfig.UseVisualStyleBackColor = false;
            CheckBoxMetadataSpecificConfig.CheckedChanged += CheckBoxMetadataSpecificConfig_CheckedChanged;
            // 
            // LabelMetadataSpecificConfigWarning
            // 
            LabelMetadataSpecificConfigWarning.BackColor = Color.FromArgb(128, 255, 0, 0);
            LabelMetadataSpecificConfigWarning.Depth = 0;
            resources.ApplyResources(LabelMetadataSpecificConfigWarning, "LabelMetadataSpecificConfigWarning");
            LabelMetadataSpecificConfigWarning.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelMetadataSpecificConfigWarning.MouseState = MouseState.HOVER;
            LabelMetadataSpecificConfigWarning.Name = "LabelMetadataSpecificConfigWarning";
            // 
            // materialVerticalScrollbar3
            // 
            materialVerticalScrollbar3.Depth = 0;
            resources.ApplyResources(materialVerticalScrollbar3, "materialVerticalScrollbar3");
            materialVerticalScrollbar3.LinkedPanel = PanelScrollMetadataInner;
            materialVerticalScrollbar3.MouseState = MouseState.HOVER;
            materialVerticalScrollbar3.Name = "materialVerticalScrollbar3";
            // 
            // TabMedia
            // 
            TabMedia.Controls.Add(PanelScrollMediaOuter);
            TabMedia.Controls.Add(materialVerticalScrollbar4);
            resources.ApplyResources(TabMedia, "TabMedia");
            TabMedia.Name = "TabMedia";
            TabMedia.UseVisualStyleBackColor = true;
            // 
            // PanelScrollMediaOuter
            // 
            PanelScrollMediaOuter.Controls.Add(PanelScrollMediaInner);
            resources.ApplyResources(PanelScrollMediaOuter, "PanelScrollMediaOuter");
            PanelScrollMediaOuter.Name = "PanelScrollMediaOuter";
            // 
            // PanelScrollMediaInner
            // 
            resources.ApplyResources(PanelScrollMediaInner, "PanelScrollMediaInner");
            PanelScrollMediaInner.Controls.Add(PanelLinkSelection);
            PanelScrollMediaInner.Controls.Add(PanelMediaDetails);
            PanelScrollMediaInner.Controls.Add(PanelScrapedMediaSelector);
            PanelScrollMediaInner.Controls.Add(PanelScrapedMediaScpecifyConfig);
            PanelScrollMediaInner.Name = "PanelScrollMediaInner";
            // 
            // PanelLinkSelection
            // 
            PanelLinkSelection.Controls.Add(CheckBoxOptimizeMediaStorage);
            PanelLinkSelection.Controls.Add(RadioButtonNodeLink);
            PanelLinkSelection.Controls.Add(RadioButtonNoLink);
            PanelLinkSelection.Controls.Add(LabelLinkSelection);
            resources.ApplyResources(PanelLinkSelection, "PanelLinkSelection");
            PanelLinkSelection.Name = "PanelLinkSelection";
            // 
            // CheckBoxOptimizeMediaStorage
            // 
            resources.ApplyResources(CheckBoxOptimizeMediaStorage, "CheckBoxOptimizeMediaStorage");
            CheckBoxOptimizeMediaStorage.Depth = 0;
            CheckBoxOptimizeMediaStorage.MouseLocation = new Point(-1, -1);
            CheckBoxOptimizeMediaStorage.MouseState = MouseState.HOVER;
            CheckBoxOptimizeMediaStorage.Name = "CheckBoxOptimizeMediaStorage";
            CheckBoxOptimizeMediaStorage.Ripple = true;
            CheckBoxOptimizeMediaStorage.UseVisualStyleBackColor = true;
            CheckBoxOptimizeMediaStorage.CheckedChanged += CheckBoxOptimizeMediaStorage_CheckedChanged;
            // 
            // RadioButtonNodeLink
            // 
            resources.ApplyResources(RadioButtonNodeLink, "RadioButtonNodeLink");
            RadioButtonNodeLink.Depth = 0;
            RadioButtonNodeLink.MouseLocation = new Point(-1, -1);
            RadioButtonNodeLink.MouseState = MouseState.HOVER;
            RadioButtonNodeLink.Name = "RadioButtonNodeLink";
            RadioButtonNodeLink.Ripple = true;
            RadioButtonNodeLink.TabStop = true;
            RadioButtonNodeLink.UseVisualStyleBackColor = true;
            RadioButtonNodeLink.CheckedChanged += RadioButtonNodeLink_CheckedChanged;
            // 
            // RadioButtonNoLink
            // 
            resources.ApplyResources(RadioButtonNoLink, "RadioButtonNoLink");
            RadioButtonNoLink.Depth = 0;
            RadioButtonNoLink.MouseLocation = new Point(-1, -1);
            RadioButtonNoLink.MouseState = MouseState.HOVER;
            RadioButtonNoLink.Name = "RadioButtonNoLink";
            RadioButtonNoLink.Ripple = true;
            RadioButtonNoLink.TabStop = true;
            RadioButtonNoLink.UseVisualStyleBackColor = true;
            RadioButtonNoLink.CheckedChanged += RadioButtonNoLink_CheckedChanged;
            // 
            // LabelLinkSelection
            // 
            LabelLinkSelection.Depth = 0;
            resources.ApplyResources(LabelLinkSelection, "LabelLinkSelection");
            LabelLinkSelection.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelLinkSelection.MouseState = MouseState.HOVER;
            LabelLinkSelection.Name = "LabelLinkSelection";
            // 
            // PanelMediaDetails
            // 
            PanelMediaDetails.Controls.Add(PanelImageResizeConfig);
            PanelMediaDetails.Controls.Add(CheckBoxMediaEmptyOutputFolder);
            PanelMediaDetails.Controls.Add(LabelMediaOutputFolder);
            PanelMediaDetails.Controls.Add(ButtonImageSelectorInc);
            PanelMediaDetails.Controls.Add(ButtonImageSelectorDec);
            PanelMediaDetails.Controls.Add(RollingButtonImageSelector);
            PanelMediaDetails.Controls.Add(EditUserProvidedMix);
            PanelMediaDetails.Controls.Add(ButtonInternalMixSelectorInc);
            PanelMediaDetails.Controls.Add(ButtonInternalMixSelectorDec);
            PanelMediaDetails.Controls.Add(RollingButtonInternalMixSelector);
            PanelMediaDetails.Controls.Add(PictureBoxMediaSubType);
            PanelMediaDetails.Controls.Add(ButtonMediaTypeRight);
            PanelMediaDetails.Controls.Add(ButtonMediaTypeLeft);
            PanelMediaDetails.Controls.Add(RollingButtonMediaTypeSelector);
            PanelMediaDetails.Controls.Add(LabelMediaType);
            PanelMediaDetails.Controls.Add(ButtonMediaOutputFolder);
            PanelMediaDetails.Controls.Add(EditMediaOutputFolder);
            PanelMediaDetails.Controls.Add(ButtonUserProvidedMix);
            resources.ApplyResources(PanelMediaDetails, "PanelMediaDetails");
            PanelMediaDetails.Name = "PanelMediaDetails";
            // 
            // PanelImageResizeConfig
            // 
            PanelImageResizeConfig.BackColor = Color.Transparent;
            PanelImageResizeConfig.Controls.Add(CheckBoxResizeWidth);
            PanelImageResizeConfig.Controls.Add(CheckBoxResizeHeight);
            PanelImageResizeConfig.Controls.Add(CheckBoxKeepImageRatio);
        }
    }
}
