/*
 * Configures part of the main window's controls: it loads layout from localized resources, applies
 * the Material styling, nests controls into panels and tabs, and attaches change and click
 * handlers for media, cache, logging, region and overlay settings.
 */
#region

using MaterialSkin;
using MaterialSkin.Controls;
using SharpCompress.Archives;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Tooling;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Thread = System.Threading.Thread;

#endregion

namespace VelneVex.UI.Windows;

public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
{
    #region Application form

    /// <summary>
    /// Each control's resource key matches its name. The media-type and settings selectors start at
    /// index 0 with preset text, while the image and mix selectors start at -1.
    /// </summary>
    private void InitializeComponentPart4()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
        PanelImageResizeConfig.Controls.Add(EditResizeHeight);
        PanelImageResizeConfig.Controls.Add(EditResizeWidth);
        resources.ApplyResources(PanelImageResizeConfig, "PanelImageResizeConfig");
        PanelImageResizeConfig.Name = "PanelImageResizeConfig";
        // 
        // CheckBoxResizeWidth
        // 
        resources.ApplyResources(CheckBoxResizeWidth, "CheckBoxResizeWidth");
        CheckBoxResizeWidth.Depth = 0;
        CheckBoxResizeWidth.MouseLocation = new Point(-1, -1);
        CheckBoxResizeWidth.MouseState = MouseState.HOVER;
        CheckBoxResizeWidth.Name = "CheckBoxResizeWidth";
        CheckBoxResizeWidth.Ripple = true;
        CheckBoxResizeWidth.UseVisualStyleBackColor = true;
        CheckBoxResizeWidth.CheckedChanged += CheckBoxResizeWidth_CheckedChanged;
        // 
        // CheckBoxResizeHeight
        // 
        resources.ApplyResources(CheckBoxResizeHeight, "CheckBoxResizeHeight");
        CheckBoxResizeHeight.Depth = 0;
        CheckBoxResizeHeight.MouseLocation = new Point(-1, -1);
        CheckBoxResizeHeight.MouseState = MouseState.HOVER;
        CheckBoxResizeHeight.Name = "CheckBoxResizeHeight";
        CheckBoxResizeHeight.Ripple = true;
        CheckBoxResizeHeight.UseVisualStyleBackColor = true;
        CheckBoxResizeHeight.CheckedChanged += CheckBoxResizeHeight_CheckedChanged;
        // 
        // CheckBoxKeepImageRatio
        // 
        resources.ApplyResources(CheckBoxKeepImageRatio, "CheckBoxKeepImageRatio");
        CheckBoxKeepImageRatio.Depth = 0;
        CheckBoxKeepImageRatio.MouseLocation = new Point(-1, -1);
        CheckBoxKeepImageRatio.MouseState = MouseState.HOVER;
        CheckBoxKeepImageRatio.Name = "CheckBoxKeepImageRatio";
        CheckBoxKeepImageRatio.Ripple = true;
        CheckBoxKeepImageRatio.UseVisualStyleBackColor = true;
        CheckBoxKeepImageRatio.CheckedChanged += CheckBoxKeepImageRatio_CheckedChanged;
        // 
        // EditResizeHeight
        // 
        resources.ApplyResources(EditResizeHeight, "EditResizeHeight");
        EditResizeHeight.Depth = 0;
        EditResizeHeight.MaxLength = 32767;
        EditResizeHeight.MouseState = MouseState.HOVER;
        EditResizeHeight.Name = "EditResizeHeight";
        EditResizeHeight.PasswordChar = '\0';
        EditResizeHeight.SelectedText = "";
        EditResizeHeight.SelectionLength = 0;
        EditResizeHeight.SelectionStart = 0;
        EditResizeHeight.TabStop = false;
        EditResizeHeight.TextAlign = HorizontalAlignment.Left;
        EditResizeHeight.UseSystemPasswordChar = false;
        EditResizeHeight.TextChanged += EditResizeHeight_TextChanged;
        // 
        // EditResizeWidth
        // 
        resources.ApplyResources(EditResizeWidth, "EditResizeWidth");
        EditResizeWidth.Depth = 0;
        EditResizeWidth.MaxLength = 32767;
        EditResizeWidth.MouseState = MouseState.HOVER;
        EditResizeWidth.Name = "EditResizeWidth";
        EditResizeWidth.PasswordChar = '\0';
        EditResizeWidth.SelectedText = "";
        EditResizeWidth.SelectionLength = 0;
        EditResizeWidth.SelectionStart = 0;
        EditResizeWidth.TabStop = false;
        EditResizeWidth.TextAlign = HorizontalAlignment.Left;
        EditResizeWidth.UseSystemPasswordChar = false;
        EditResizeWidth.TextChanged += EditResizeWidth_TextChanged;
        // 
        // CheckBoxMediaEmptyOutputFolder
        // 
        resources.ApplyResources(CheckBoxMediaEmptyOutputFolder, "CheckBoxMediaEmptyOutputFolder");
        CheckBoxMediaEmptyOutputFolder.Depth = 0;
        CheckBoxMediaEmptyOutputFolder.MouseLocation = new Point(-1, -1);
        CheckBoxMediaEmptyOutputFolder.MouseState = MouseState.HOVER;
        CheckBoxMediaEmptyOutputFolder.Name = "CheckBoxMediaEmptyOutputFolder";
        CheckBoxMediaEmptyOutputFolder.Ripple = true;
        CheckBoxMediaEmptyOutputFolder.UseVisualStyleBackColor = true;
        CheckBoxMediaEmptyOutputFolder.CheckedChanged += CheckBoxMediaEmptyOutputFolder_CheckedChanged;
        // 
        // LabelMediaOutputFolder
        // 
        LabelMediaOutputFolder.Depth = 0;
        resources.ApplyResources(LabelMediaOutputFolder, "LabelMediaOutputFolder");
        LabelMediaOutputFolder.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelMediaOutputFolder.MouseState = MouseState.HOVER;
        LabelMediaOutputFolder.Name = "LabelMediaOutputFolder";
        // 
        // ButtonImageSelectorInc
        // 
        resources.ApplyResources(ButtonImageSelectorInc, "ButtonImageSelectorInc");
        ButtonImageSelectorInc.Depth = 0;
        ButtonImageSelectorInc.Icon = Resources.iconright;
        ButtonImageSelectorInc.MouseState = MouseState.HOVER;
        ButtonImageSelectorInc.Name = "ButtonImageSelectorInc";
        ButtonImageSelectorInc.Primary = true;
        ButtonImageSelectorInc.UseVisualStyleBackColor = true;
        ButtonImageSelectorInc.Click += ButtonImageSelectorInc_Click;
        // 
        // ButtonImageSelectorDec
        // 
        resources.ApplyResources(ButtonImageSelectorDec, "ButtonImageSelectorDec");
        ButtonImageSelectorDec.Depth = 0;
        ButtonImageSelectorDec.Icon = Resources.iconleft;
        ButtonImageSelectorDec.MouseState = MouseState.HOVER;
        ButtonImageSelectorDec.Name = "ButtonImageSelectorDec";
        ButtonImageSelectorDec.Primary = true;
        ButtonImageSelectorDec.UseVisualStyleBackColor = true;
        ButtonImageSelectorDec.Click += ButtonImageSelectorDec_Click;
        // 
        // RollingButtonImageSelector
        // 
        resources.ApplyResources(RollingButtonImageSelector, "RollingButtonImageSelector");
        RollingButtonImageSelector.Depth = 0;
        RollingButtonImageSelector.Icon = Resources.iconroll;
        RollingButtonImageSelector.MouseState = MouseState.HOVER;
        RollingButtonImageSelector.Name = "RollingButtonImageSelector";
        RollingButtonImageSelector.Primary = true;
        RollingButtonImageSelector.Selected = -1;
        RollingButtonImageSelector.UseVisualStyleBackColor = true;
        RollingButtonImageSelector.OnSelectionChanged += RollingButtonImageSelector_OnSelectionChanged;
        // 
        // EditUserProvidedMix
        // 
        EditUserProvidedMix.Depth = 0;
        resources.ApplyResources(EditUserProvidedMix, "EditUserProvidedMix");
        EditUserProvidedMix.MaxLength = 32767;
        EditUserProvidedMix.MouseState = MouseState.HOVER;
        EditUserProvidedMix.Name = "EditUserProvidedMix";
        EditUserProvidedMix.PasswordChar = '\0';
        EditUserProvidedMix.SelectedText = "";
        EditUserProvidedMix.SelectionLength = 0;
        EditUserProvidedMix.SelectionStart = 0;
        EditUserProvidedMix.TabStop = false;
        EditUserProvidedMix.TextAlign = HorizontalAlignment.Left;
        EditUserProvidedMix.UseSystemPasswordChar = false;
        EditUserProvidedMix.TextChanged += EditUserProvidedMix_TextChanged;
        // 
        // ButtonInternalMixSelectorInc
        // 
        resources.ApplyResources(ButtonInternalMixSelectorInc, "ButtonInternalMixSelectorInc");
        ButtonInternalMixSelectorInc.Depth = 0;
        ButtonInternalMixSelectorInc.Icon = Resources.iconright;
        ButtonInternalMixSelectorInc.MouseState = MouseState.HOVER;
        ButtonInternalMixSelectorInc.Name = "ButtonInternalMixSelectorInc";
        ButtonInternalMixSelectorInc.Primary = true;
        ButtonInternalMixSelectorInc.UseVisualStyleBackColor = true;
        ButtonInternalMixSelectorInc.Click += ButtonInternalMixSelectorInc_Click;
        // 
        // ButtonInternalMixSelectorDec
        // 
        resources.ApplyResources(ButtonInternalMixSelectorDec, "ButtonInternalMixSelectorDec");
        ButtonInternalMixSelectorDec.Depth = 0;
        ButtonInternalMixSelectorDec.Icon = Resources.iconleft;
        ButtonInternalMixSelectorDec.MouseState = MouseState.HOVER;
        ButtonInternalMixSelectorDec.Name = "ButtonInternalMixSelectorDec";
        ButtonInternalMixSelectorDec.Primary = true;
        ButtonInternalMixSelectorDec.UseVisualStyleBackColor = true;
        ButtonInternalMixSelectorDec.Click += ButtonInternalMixSelectorDec_Click;
        // 
        // RollingButtonInternalMixSelector
        // 
        resources.ApplyResources(RollingButtonInternalMixSelector, "RollingButtonInternalMixSelector");
        RollingButtonInternalMixSelector.Depth = 0;
        RollingButtonInternalMixSelector.Icon = Resources.iconroll;
        RollingButtonInternalMixSelector.MouseState = MouseState.HOVER;
        RollingButtonInternalMixSelector.Name = "RollingButtonInternalMixSelector";
        RollingButtonInternalMixSelector.Primary = true;
        RollingButtonInternalMixSelector.Selected = -1;
        RollingButtonInternalMixSelector.UseVisualStyleBackColor = true;
        RollingButtonInternalMixSelector.OnSelectionChanged +=
            RollingButtonInternalMixSelector_OnSelectionChanged;
        // 
        // PictureBoxMediaSubType
        // 
        PictureBoxMediaSubType.BackColor = Color.Transparent;
        PictureBoxMediaSubType.BackgroundImage = Resources.rightarrow;
        resources.ApplyResources(PictureBoxMediaSubType, "PictureBoxMediaSubType");
        PictureBoxMediaSubType.Depth = 0;
        PictureBoxMediaSubType.FadeTo = AnchorStyles.None;
        PictureBoxMediaSubType.FadeWidth = 0;
        PictureBoxMediaSubType.MouseState = MouseState.HOVER;
        PictureBoxMediaSubType.Name = "PictureBoxMediaSubType";
        PictureBoxMediaSubType.TabStop = false;
        // 
        // ButtonMediaTypeRight
        // 
        resources.ApplyResources(ButtonMediaTypeRight, "ButtonMediaTypeRight");
        ButtonMediaTypeRight.Depth = 0;
        ButtonMediaTypeRight.Icon = Resources.iconright;
        ButtonMediaTypeRight.MouseState = MouseState.HOVER;
        ButtonMediaTypeRight.Name = "ButtonMediaTypeRight";
        ButtonMediaTypeRight.Primary = true;
        ButtonMediaTypeRight.UseVisualStyleBackColor = true;
        ButtonMediaTypeRight.Click += ButtonMediaTypeRight_Click;
        // 
        // ButtonMediaTypeLeft
        // 
        resources.ApplyResources(ButtonMediaTypeLeft, "ButtonMediaTypeLeft");
        ButtonMediaTypeLeft.Depth = 0;
        ButtonMediaTypeLeft.Icon = Resources.iconleft;
        ButtonMediaTypeLeft.MouseState = MouseState.HOVER;
        ButtonMediaTypeLeft.Name = "ButtonMediaTypeLeft";
        ButtonMediaTypeLeft.Primary = true;
        ButtonMediaTypeLeft.UseVisualStyleBackColor = true;
        ButtonMediaTypeLeft.Click += ButtonMediaTypeLeft_Click;
        // 
        // RollingButtonMediaTypeSelector
        // 
        resources.ApplyResources(RollingButtonMediaTypeSelector, "RollingButtonMediaTypeSelector");
        RollingButtonMediaTypeSelector.Depth = 0;
        RollingButtonMediaTypeSelector.Icon = Resources.iconroll;
        RollingButtonMediaTypeSelector.MouseState = MouseState.HOVER;
        RollingButtonMediaTypeSelector.Name = "RollingButtonMediaTypeSelector";
        RollingButtonMediaTypeSelector.Primary = true;
        RollingButtonMediaTypeSelector.Selected = 0;
        RollingButtonMediaTypeSelector.Text = "Image";
        RollingButtonMediaTypeSelector.UseVisualStyleBackColor = true;
        RollingButtonMediaTypeSelector.OnSelectionChanged += RollingButtonMediaTypeSelector_OnSelectionChanged;
        // 
        // LabelMediaType
        // 
        LabelMediaType.Depth = 0;
        resources.ApplyResources(LabelMediaType, "LabelMediaType");
        LabelMediaType.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelMediaType.MouseState = MouseState.HOVER;
        LabelMediaType.Name = "LabelMediaType";
        // 
        // ButtonMediaOutputFolder
        // 
        resources.ApplyResources(ButtonMediaOutputFolder, "ButtonMediaOutputFolder");
        ButtonMediaOutputFolder.Depth = 0;
        ButtonMediaOutputFolder.Icon = Resources.iconfolder;
        ButtonMediaOutputFolder.MouseState = MouseState.HOVER;
        ButtonMediaOutputFolder.Name = "ButtonMediaOutputFolder";
        ButtonMediaOutputFolder.Primary = true;
        ButtonMediaOutputFolder.UseVisualStyleBackColor = true;
        ButtonMediaOutputFolder.Click += ButtonMediaOutputFolder_Click;
        // 
        // EditMediaOutputFolder
        // 
        EditMediaOutputFolder.Depth = 0;
        resources.ApplyResources(EditMediaOutputFolder, "EditMediaOutputFolder");
        EditMediaOutputFolder.MaxLength = 32767;
        EditMediaOutputFolder.MouseState = MouseState.HOVER;
        EditMediaOutputFolder.Name = "EditMediaOutputFolder";
        EditMediaOutputFolder.PasswordChar = '\0';
        EditMediaOutputFolder.SelectedText = "";
        EditMediaOutputFolder.SelectionLength = 0;
        EditMediaOutputFolder.SelectionStart = 0;
        EditMediaOutputFolder.TabStop = false;
        EditMediaOutputFolder.TextAlign = HorizontalAlignment.Left;
        EditMediaOutputFolder.UseSystemPasswordChar = false;
        EditMediaOutputFolder.TextChanged += EditMediaOutputFolder_TextChanged;
        // 
        // ButtonUserProvidedMix
        // 
        resources.ApplyResources(ButtonUserProvidedMix, "ButtonUserProvidedMix");
        ButtonUserProvidedMix.Depth = 0;
        ButtonUserProvidedMix.Icon = Resources.iconfile;
        ButtonUserProvidedMix.MouseState = MouseState.HOVER;
        ButtonUserProvidedMix.Name = "ButtonUserProvidedMix";
        ButtonUserProvidedMix.Primary = true;
        ButtonUserProvidedMix.UseVisualStyleBackColor = true;
        ButtonUserProvidedMix.Click += ButtonUserProvidedMix_Click;
        // 
        // PanelScrapedMediaSelector
        // 
        PanelScrapedMediaSelector.Controls.Add(ButtonCycleMediaSamples);
        PanelScrapedMediaSelector.Controls.Add(ButtonRefreshUserMix);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaMoveToRight);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaMoveRight);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaMoveLeft);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaMoveToLeft);
        PanelScrapedMediaSelector.Controls.Add(LabelScrapedMediaList);
        PanelScrapedMediaSelector.Controls.Add(ButtonCopyFromMain);
        PanelScrapedMediaSelector.Controls.Add(ButtonDeleteAll);
        PanelScrapedMediaSelector.Controls.Add(ButtonDeleteMedia);
        PanelScrapedMediaSelector.Controls.Add(ButtonAddMedia);
        PanelScrapedMediaSelector.Controls.Add(ScrollBarMedia);
        PanelScrapedMediaSelector.Controls.Add(PanelMediaOuter);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaRight);
        PanelScrapedMediaSelector.Controls.Add(ButtonMediaLeft);
        resources.ApplyResources(PanelScrapedMediaSelector, "PanelScrapedMediaSelector");
        PanelScrapedMediaSelector.Name = "PanelScrapedMediaSelector";
        // 
        // ButtonCycleMediaSamples
        // 
        resources.ApplyResources(ButtonCycleMediaSamples, "ButtonCycleMediaSamples");
        ButtonCycleMediaSamples.Depth = 0;
        ButtonCycleMediaSamples.Icon = Resources.iconcarousel;
        ButtonCycleMediaSamples.MouseState = MouseState.HOVER;
        ButtonCycleMediaSamples.Name = "ButtonCycleMediaSamples";
        ButtonCycleMediaSamples.Primary = false;
        ButtonCycleMediaSamples.UseVisualStyleBackColor = true;
        ButtonCycleMediaSamples.Click += ButtonCycleMediaSamples_Click;
        // 
        // ButtonRefreshUserMix
        // 
        resources.ApplyResources(ButtonRefreshUserMix, "ButtonRefreshUserMix");
        ButtonRefreshUserMix.Depth = 0;
        ButtonRefreshUserMix.Icon = Resources.iconrefresh;
        ButtonRefreshUserMix.MouseState = MouseState.HOVER;
        ButtonRefreshUserMix.Name = "ButtonRefreshUserMix";
        ButtonRefreshUserMix.Primary = false;
        ButtonRefreshUserMix.UseVisualStyleBackColor = true;
        ButtonRefreshUserMix.Click += ButtonRefreshUserMix_Click;
        // 
        // ButtonMediaMoveToRight
        // 
        resources.ApplyResources(ButtonMediaMoveToRight, "ButtonMediaMoveToRight");
        ButtonMediaMoveToRight.Depth = 0;
        ButtonMediaMoveToRight.Icon = Resources.iconmovetoright;
        ButtonMediaMoveToRight.MouseState = MouseState.HOVER;
        ButtonMediaMoveToRight.Name = "ButtonMediaMoveToRight";
        ButtonMediaMoveToRight.Primary = false;
        ButtonMediaMoveToRight.UseVisualStyleBackColor = true;
        ButtonMediaMoveToRight.Click += ButtonMediaMoveToRight_Click;
        // 
        // ButtonMediaMoveRight
        // 
        resources.ApplyResources(ButtonMediaMoveRight, "ButtonMediaMoveRight");
        ButtonMediaMoveRight.Depth = 0;
        ButtonMediaMoveRight.Icon = Resources.iconmoveright;
        ButtonMediaMoveRight.MouseState = MouseState.HOVER;
        ButtonMediaMoveRight.Name = "ButtonMediaMoveRight";
        ButtonMediaMoveRight.Primary = false;
        ButtonMediaMoveRight.UseVisualStyleBackColor = true;
        ButtonMediaMoveRight.Click += ButtonMediaMoveRight_Click;
        // 
        // ButtonMediaMoveLeft
        // 
        resources.ApplyResources(ButtonMediaMoveLeft, "ButtonMediaMoveLeft");
        ButtonMediaMoveLeft.Depth = 0;
        ButtonMediaMoveLeft.Icon = Resources.iconmoveleft;
        ButtonMediaMoveLeft.MouseState = MouseState.HOVER;
        ButtonMediaMoveLeft.Name = "ButtonMediaMoveLeft";
        ButtonMediaMoveLeft.Primary = false;
        ButtonMediaMoveLeft.UseVisualStyleBackColor = true;
        ButtonMediaMoveLeft.Click += ButtonMediaMoveLeft_Click;
        // 
        // ButtonMediaMoveToLeft
        // 
        resources.ApplyResources(ButtonMediaMoveToLeft, "ButtonMediaMoveToLeft");
        ButtonMediaMoveToLeft.Depth = 0;
        ButtonMediaMoveToLeft.Icon = Resources.iconmovetoleft;
        ButtonMediaMoveToLeft.MouseState = MouseState.HOVER;
        ButtonMediaMoveToLeft.Name = "ButtonMediaMoveToLeft";
        ButtonMediaMoveToLeft.Primary = false;
        ButtonMediaMoveToLeft.UseVisualStyleBackColor = true;
        ButtonMediaMoveToLeft.Click += ButtonMediaMoveToLeft_Click;
        // 
        // LabelScrapedMediaList
        // 
        LabelScrapedMediaList.Depth = 0;
        resources.ApplyResources(LabelScrapedMediaList, "LabelScrapedMediaList");
        LabelScrapedMediaList.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelScrapedMediaList.MouseState = MouseState.HOVER;
        LabelScrapedMediaList.Name = "LabelScrapedMediaList";
        // 
        // ButtonCopyFromMain
        // 
        resources.ApplyResources(ButtonCopyFromMain, "ButtonCopyFromMain");
        ButtonCopyFromMain.Depth = 0;
        ButtonCopyFromMain.Icon = Resources.iconcopy;
        ButtonCopyFromMain.MouseState = MouseState.HOVER;
        ButtonCopyFromMain.Name = "ButtonCopyFromMain";
        ButtonCopyFromMain.Primary = false;
        ButtonCopyFromMain.UseVisualStyleBackColor = true;
        ButtonCopyFromMain.Click += ButtonCopyFromMain_Click;
        // 
        // ButtonDeleteAll
        // 
        resources.ApplyResources(ButtonDeleteAll, "ButtonDeleteAll");
        ButtonDeleteAll.Depth = 0;
        ButtonDeleteAll.Icon = Resources.iconcutall;
        ButtonDeleteAll.MouseState = MouseState.HOVER;
        ButtonDeleteAll.Name = "ButtonDeleteAll";
        ButtonDeleteAll.Primary = false;
        ButtonDeleteAll.UseVisualStyleBackColor = true;
        ButtonDeleteAll.Click += ButtonDeleteAll_Click;
        // 
        // ButtonDeleteMedia
        // 
        resources.ApplyResources(ButtonDeleteMedia, "ButtonDeleteMedia");
        ButtonDeleteMedia.Depth = 0;
        ButtonDeleteMedia.Icon = Resources.iconremove;
        ButtonDeleteMedia.MouseState = MouseState.HOVER;
        ButtonDeleteMedia.Name = "ButtonDeleteMedia";
        ButtonDeleteMedia.Primary = false;
        ButtonDeleteMedia.UseVisualStyleBackColor = true;
        ButtonDeleteMedia.Click += ButtonDeleteMedia_Click;
        // 
        // ButtonAddMedia
        // 
        resources.ApplyResources(ButtonAddMedia, "ButtonAddMedia");
        ButtonAddMedia.Depth = 0;
        ButtonAddMedia.Icon = Resources.iconadd;
        ButtonAddMedia.MouseState = MouseState.HOVER;
        ButtonAddMedia.Name = "ButtonAddMedia";
        ButtonAddMedia.Primary = false;
        ButtonAddMedia.UseVisualStyleBackColor = true;
        ButtonAddMedia.Click += ButtonAddMedia_Click;
        // 
        // ScrollBarMedia
        // 
        resources.ApplyResources(ScrollBarMedia, "ScrollBarMedia");
        ScrollBarMedia.BackColor = Color.Transparent;
        ScrollBarMedia.Depth = 0;
        ScrollBarMedia.LinkedPanel = PanelMediaInner;
        ScrollBarMedia.MouseState = MouseState.HOVER;
        ScrollBarMedia.Name = "ScrollBarMedia";
        // 
        // PanelMediaInner
        // 
        resources.ApplyResources(PanelMediaInner, "PanelMediaInner");
        PanelMediaInner.Name = "PanelMediaInner";
        // 
        // PanelMediaOuter
        // 
        resources.ApplyResources(PanelMediaOuter, "PanelMediaOuter");
        PanelMediaOuter.Controls.Add(PanelMediaInner);
        PanelMediaOuter.Name = "PanelMediaOuter";
        // 
        // ButtonMediaRight
        // 
        resources.ApplyResources(ButtonMediaRight, "ButtonMediaRight");
        ButtonMediaRight.Depth = 0;
        ButtonMediaRight.Icon = Resources.iconright;
        ButtonMediaRight.MouseState = MouseState.HOVER;
        ButtonMediaRight.Name = "ButtonMediaRight";
        ButtonMediaRight.Primary = true;
        ButtonMediaRight.UseVisualStyleBackColor = true;
        ButtonMediaRight.Click += ButtonMediaRight_Click;
        // 
        // ButtonMediaLeft
        // 
        resources.ApplyResources(ButtonMediaLeft, "ButtonMediaLeft");
        ButtonMediaLeft.Depth = 0;
        ButtonMediaLeft.Icon = Resources.iconleft;
        ButtonMediaLeft.MouseState = MouseState.HOVER;
        ButtonMediaLeft.Name = "ButtonMediaLeft";
        ButtonMediaLeft.Primary = true;
        ButtonMediaLeft.UseVisualStyleBackColor = true;
        ButtonMediaLeft.Click += ButtonMediaLeft_Click;
        // 
        // PanelScrapedMediaScpecifyConfig
        // 
        PanelScrapedMediaScpecifyConfig.Controls.Add(CheckBoxMediaSpecificConfig);
        PanelScrapedMediaScpecifyConfig.Controls.Add(LabelMediaSpecificConfigWarning);
        resources.ApplyResources(PanelScrapedMediaScpecifyConfig, "PanelScrapedMediaScpecifyConfig");
        PanelScrapedMediaScpecifyConfig.Name = "PanelScrapedMediaScpecifyConfig";
        // 
        // CheckBoxMediaSpecificConfig
        // 
        resources.ApplyResources(CheckBoxMediaSpecificConfig, "CheckBoxMediaSpecificConfig");
        CheckBoxMediaSpecificConfig.BackColor = Color.Transparent;
        CheckBoxMediaSpecificConfig.Depth = 0;
        CheckBoxMediaSpecificConfig.MouseLocation = new Point(-1, -1);
        CheckBoxMediaSpecificConfig.MouseState = MouseState.HOVER;
        CheckBoxMediaSpecificConfig.Name = "CheckBoxMediaSpecificConfig";
        CheckBoxMediaSpecificConfig.Ripple = true;
        CheckBoxMediaSpecificConfig.UseVisualStyleBackColor = false;
        CheckBoxMediaSpecificConfig.CheckedChanged += CheckBoxSpecificConfiguration_CheckedChanged;
        // 
        // LabelMediaSpecificConfigWarning
        // 
        LabelMediaSpecificConfigWarning.BackColor = Color.FromArgb(128, 255, 0, 0);
        LabelMediaSpecificConfigWarning.Depth = 0;
        resources.ApplyResources(LabelMediaSpecificConfigWarning, "LabelMediaSpecificConfigWarning");
        LabelMediaSpecificConfigWarning.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelMediaSpecificConfigWarning.MouseState = MouseState.HOVER;
        LabelMediaSpecificConfigWarning.Name = "LabelMediaSpecificConfigWarning";
        // 
        // materialVerticalScrollbar4
        // 
        materialVerticalScrollbar4.Depth = 0;
        resources.ApplyResources(materialVerticalScrollbar4, "materialVerticalScrollbar4");
        materialVerticalScrollbar4.LinkedPanel = PanelScrollMediaInner;
        materialVerticalScrollbar4.MouseState = MouseState.HOVER;
        materialVerticalScrollbar4.Name = "materialVerticalScrollbar4";
        // 
        // TabMiscellaneous
        // 
        TabMiscellaneous.Controls.Add(PanelScrollMiscOuter);
        TabMiscellaneous.Controls.Add(materialVerticalScrollbar5);
        resources.ApplyResources(TabMiscellaneous, "TabMiscellaneous");
        TabMiscellaneous.Name = "TabMiscellaneous";
        TabMiscellaneous.UseVisualStyleBackColor = true;
        // 
        // PanelScrollMiscOuter
        // 
        PanelScrollMiscOuter.Controls.Add(PanelScrollMiscInner);
        resources.ApplyResources(PanelScrollMiscOuter, "PanelScrollMiscOuter");
        PanelScrollMiscOuter.Name = "PanelScrollMiscOuter";
        // 
        // PanelScrollMiscInner
        // 
        resources.ApplyResources(PanelScrollMiscInner, "PanelScrollMiscInner");
        PanelScrollMiscInner.Controls.Add(PanelResetConfig);
        PanelScrollMiscInner.Controls.Add(PanelCacheManagement);
        PanelScrollMiscInner.Controls.Add(PanelNetwork);
        PanelScrollMiscInner.Controls.Add(PanelLogs);
        PanelScrollMiscInner.Controls.Add(PanelCountryPreferences);
        PanelScrollMiscInner.Controls.Add(PanelMethod);
        PanelScrollMiscInner.Controls.Add(PanelAdvancedScpecifyConfig);
        PanelScrollMiscInner.Name = "PanelScrollMiscInner";
        // 
        // PanelResetConfig
        // 
        PanelResetConfig.Controls.Add(RaisedButtonResetConfig);
        PanelResetConfig.Controls.Add(LabelConfigurationManagement);
        resources.ApplyResources(PanelResetConfig, "PanelResetConfig");
        PanelResetConfig.Name = "PanelResetConfig";
        // 
        // RaisedButtonResetConfig
        // 
        resources.ApplyResources(RaisedButtonResetConfig, "RaisedButtonResetConfig");
        RaisedButtonResetConfig.Depth = 0;
        RaisedButtonResetConfig.Icon = Resources.iconresetconfig;
        RaisedButtonResetConfig.MouseState = MouseState.HOVER;
        RaisedButtonResetConfig.Name = "RaisedButtonResetConfig";
        RaisedButtonResetConfig.Primary = true;
        RaisedButtonResetConfig.UseVisualStyleBackColor = true;
        RaisedButtonResetConfig.Click += RaisedButtonResetConfig_Click;
        // 
        // LabelConfigurationManagement
        // 
        resources.ApplyResources(LabelConfigurationManagement, "LabelConfigurationManagement");
        LabelConfigurationManagement.Depth = 0;
        LabelConfigurationManagement.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelConfigurationManagement.MouseState = MouseState.HOVER;
        LabelConfigurationManagement.Name = "LabelConfigurationManagement";
        // 
        // PanelCacheManagement
        // 
        PanelCacheManagement.Controls.Add(LabelCacheManagement);
        PanelCacheManagement.Controls.Add(RaisedButtonClearAllCaches);
        PanelCacheManagement.Controls.Add(RaisedButtonClearMediaCache);
        PanelCacheManagement.Controls.Add(RaisedButtonClearGameInformationCache);
        resources.ApplyResources(PanelCacheManagement, "PanelCacheManagement");
        PanelCacheManagement.Name = "PanelCacheManagement";
        // 
        // LabelCacheManagement
        // 
        resources.ApplyResources(LabelCacheManagement, "LabelCacheManagement");
        LabelCacheManagement.Depth = 0;
        LabelCacheManagement.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelCacheManagement.MouseState = MouseState.HOVER;
        LabelCacheManagement.Name = "LabelCacheManagement";
        // 
        // RaisedButtonClearAllCaches
        // 
        resources.ApplyResources(RaisedButtonClearAllCaches, "RaisedButtonClearAllCaches");
        RaisedButtonClearAllCaches.Depth = 0;
        RaisedButtonClearAllCaches.Icon = Resources.scraphashfiles;
        RaisedButtonClearAllCaches.MouseState = MouseState.HOVER;
        RaisedButtonClearAllCaches.Name = "RaisedButtonClearAllCaches";
        RaisedButtonClearAllCaches.Primary = true;
        RaisedButtonClearAllCaches.UseVisualStyleBackColor = true;
        RaisedButtonClearAllCaches.Click += RaisedButtonClearAllCaches_Click;
        // 
        // RaisedButtonClearMediaCache
        // 
        resources.ApplyResources(RaisedButtonClearMediaCache, "RaisedButtonClearMediaCache");
        RaisedButtonClearMediaCache.Depth = 0;
        RaisedButtonClearMediaCache.Icon = Resources.scrapdownloadmedia;
        RaisedButtonClearMediaCache.MouseState = MouseState.HOVER;
        RaisedButtonClearMediaCache.Name = "RaisedButtonClearMediaCache";
        RaisedButtonClearMediaCache.Primary = true;
        RaisedButtonClearMediaCache.UseVisualStyleBackColor = true;
        RaisedButtonClearMediaCache.Click += RaisedButtonClearMediaCache_Click;
        // 
        // RaisedButtonClearGameInformationCache
        // 
        resources.ApplyResources(RaisedButtonClearGameInformationCache, "RaisedButtonClearGameInformationCache");
        RaisedButtonClearGameInformationCache.Depth = 0;
        RaisedButtonClearGameInformationCache.Icon = Resources.scrapstartgame;
        RaisedButtonClearGameInformationCache.MouseState = MouseState.HOVER;
        RaisedButtonClearGameInformationCache.Name = "RaisedButtonClearGameInformationCache";
        RaisedButtonClearGameInformationCache.Primary = true;
        RaisedButtonClearGameInformationCache.UseVisualStyleBackColor = true;
        RaisedButtonClearGameInformationCache.Click += RaisedButtonClearGameInformationCache_Click;
        // 
        // PanelNetwork
        // 
        PanelNetwork.Controls.Add(LabelCacheTTL);
        PanelNetwork.Controls.Add(LabelHTTPTries);
        PanelNetwork.Controls.Add(ButtonCacheTTLRight);
        PanelNetwork.Controls.Add(ButtonCacheTTLLeft);
        PanelNetwork.Controls.Add(RollingButtonCacheTTL);
        PanelNetwork.Controls.Add(ButtonHTTPTriesRight);
        PanelNetwork.Controls.Add(ButtonHTTPTriesLeft);
        PanelNetwork.Controls.Add(RollingButtonHTTPTries);
        resources.ApplyResources(PanelNetwork, "PanelNetwork");
        PanelNetwork.Name = "PanelNetwork";
        // 
        // LabelCacheTTL
        // 
        LabelCacheTTL.Depth = 0;
        resources.ApplyResources(LabelCacheTTL, "LabelCacheTTL");
        LabelCacheTTL.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelCacheTTL.MouseState = MouseState.HOVER;
        LabelCacheTTL.Name = "LabelCacheTTL";
        // 
        // LabelHTTPTries
        // 
        LabelHTTPTries.Depth = 0;
        resources.ApplyResources(LabelHTTPTries, "LabelHTTPTries");
        LabelHTTPTries.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelHTTPTries.MouseState = MouseState.HOVER;
        LabelHTTPTries.Name = "LabelHTTPTries";
        // 
        // ButtonCacheTTLRight
        // 
        resources.ApplyResources(ButtonCacheTTLRight, "ButtonCacheTTLRight");
        ButtonCacheTTLRight.Depth = 0;
        ButtonCacheTTLRight.Icon = Resources.iconright;
        ButtonCacheTTLRight.MouseState = MouseState.HOVER;
        ButtonCacheTTLRight.Name = "ButtonCacheTTLRight";
        ButtonCacheTTLRight.Primary = true;
        ButtonCacheTTLRight.UseVisualStyleBackColor = true;
        ButtonCacheTTLRight.Click += ButtonCacheTTLRight_Click;
        // 
        // ButtonCacheTTLLeft
        // 
        resources.ApplyResources(ButtonCacheTTLLeft, "ButtonCacheTTLLeft");
        ButtonCacheTTLLeft.Depth = 0;
        ButtonCacheTTLLeft.Icon = Resources.iconleft;
        ButtonCacheTTLLeft.MouseState = MouseState.HOVER;
        ButtonCacheTTLLeft.Name = "ButtonCacheTTLLeft";
        ButtonCacheTTLLeft.Primary = true;
        ButtonCacheTTLLeft.UseVisualStyleBackColor = true;
        ButtonCacheTTLLeft.Click += ButtonCacheTTLLeft_Click;
        // 
        // RollingButtonCacheTTL
        // 
        resources.ApplyResources(RollingButtonCacheTTL, "RollingButtonCacheTTL");
        RollingButtonCacheTTL.Depth = 0;
        RollingButtonCacheTTL.Icon = Resources.iconroll;
        RollingButtonCacheTTL.MouseState = MouseState.HOVER;
        RollingButtonCacheTTL.Name = "RollingButtonCacheTTL";
        RollingButtonCacheTTL.Primary = true;
        RollingButtonCacheTTL.Selected = 0;
        RollingButtonCacheTTL.Text = "No cache (not recommanded!)";
        RollingButtonCacheTTL.UseVisualStyleBackColor = true;
        RollingButtonCacheTTL.OnSelectionChanged += RollingButtonCacheTTL_OnSelectionChanged;
        // 
        // ButtonHTTPTriesRight
        // 
        resources.ApplyResources(ButtonHTTPTriesRight, "ButtonHTTPTriesRight");
        ButtonHTTPTriesRight.Depth = 0;
        ButtonHTTPTriesRight.Icon = Resources.iconright;
        ButtonHTTPTriesRight.MouseState = MouseState.HOVER;
        ButtonHTTPTriesRight.Name = "ButtonHTTPTriesRight";
        ButtonHTTPTriesRight.Primary = true;
        ButtonHTTPTriesRight.UseVisualStyleBackColor = true;
        ButtonHTTPTriesRight.Click += ButtonHTTPTriesRight_Click;
        // 
        // ButtonHTTPTriesLeft
        // 
        resources.ApplyResources(ButtonHTTPTriesLeft, "ButtonHTTPTriesLeft");
        ButtonHTTPTriesLeft.Depth = 0;
        ButtonHTTPTriesLeft.Icon = Resources.iconleft;
        ButtonHTTPTriesLeft.MouseState = MouseState.HOVER;
        ButtonHTTPTriesLeft.Name = "ButtonHTTPTriesLeft";
        ButtonHTTPTriesLeft.Primary = true;
        ButtonHTTPTriesLeft.UseVisualStyleBackColor = true;
        ButtonHTTPTriesLeft.Click += ButtonHTTPTriesLeft_Click;
        // 
        // RollingButtonHTTPTries
        // 
        resources.ApplyResources(RollingButtonHTTPTries, "RollingButtonHTTPTries");
        RollingButtonHTTPTries.Depth = 0;
        RollingButtonHTTPTries.Icon = Resources.iconroll;
        RollingButtonHTTPTries.MouseState = MouseState.HOVER;
        RollingButtonHTTPTries.Name = "RollingButtonHTTPTries";
        RollingButtonHTTPTries.Primary = true;
        RollingButtonHTTPTries.Selected = 0;
        RollingButtonHTTPTries.Text = "No retry";
        RollingButtonHTTPTries.UseVisualStyleBackColor = true;
        RollingButtonHTTPTries.OnSelectionChanged += RollingButtonHTTPTries_OnSelectionChanged;
        // 
        // PanelLogs
        // 
        PanelLogs.Controls.Add(CheckBoxSaveMissing);
        PanelLogs.Controls.Add(CheckBoxSaveLogs);
        PanelLogs.Controls.Add(CheckBoxVerboseLogging);
        resources.ApplyResources(PanelLogs, "PanelLogs");
        PanelLogs.Name = "PanelLogs";
        // 
        // CheckBoxSaveMissing
        // 
        resources.ApplyResources(CheckBoxSaveMissing, "CheckBoxSaveMissing");
        CheckBoxSaveMissing.Depth = 0;
        CheckBoxSaveMissing.MouseLocation = new Point(-1, -1);
        CheckBoxSaveMissing.MouseState = MouseState.HOVER;
        CheckBoxSaveMissing.Name = "CheckBoxSaveMissing";
        CheckBoxSaveMissing.Ripple = true;
        CheckBoxSaveMissing.UseVisualStyleBackColor = true;
        CheckBoxSaveMissing.CheckedChanged += CheckBoxSaveMissing_CheckedChanged;
        // 
        // CheckBoxSaveLogs
        // 
        resources.ApplyResources(CheckBoxSaveLogs, "CheckBoxSaveLogs");
        CheckBoxSaveLogs.Depth = 0;
        CheckBoxSaveLogs.MouseLocation = new Point(-1, -1);
        CheckBoxSaveLogs.MouseState = MouseState.HOVER;
        CheckBoxSaveLogs.Name = "CheckBoxSaveLogs";
        CheckBoxSaveLogs.Ripple = true;
        CheckBoxSaveLogs.UseVisualStyleBackColor = true;
        CheckBoxSaveLogs.CheckedChanged += CheckBoxSaveLogs_CheckedChanged;
        // 
        // CheckBoxVerboseLogging
        // 
        resources.ApplyResources(CheckBoxVerboseLogging, "CheckBoxVerboseLogging");
        CheckBoxVerboseLogging.Depth = 0;
        CheckBoxVerboseLogging.MouseLocation = new Point(-1, -1);
        CheckBoxVerboseLogging.MouseState = MouseState.HOVER;
        CheckBoxVerboseLogging.Name = "CheckBoxVerboseLogging";
        CheckBoxVerboseLogging.Ripple = true;
        CheckBoxVerboseLogging.UseVisualStyleBackColor = true;
        CheckBoxVerboseLogging.CheckedChanged += CheckBoxVerboseLogging_CheckedChanged;
        // 
        // PanelCountryPreferences
        // 
        PanelCountryPreferences.Controls.Add(CheckBoxRegionStrictMode);
        PanelCountryPreferences.Controls.Add(CheckBoxRomRegionFirst);
        PanelCountryPreferences.Controls.Add(ButtonClassificationRight);
        PanelCountryPreferences.Controls.Add(ButtonClassificationLeft);
        PanelCountryPreferences.Controls.Add(RollingButtonClassification);
        PanelCountryPreferences.Controls.Add(LabelClassification);
        PanelCountryPreferences.Controls.Add(EditRegions);
        PanelCountryPreferences.Controls.Add(EditLanguages);
        PanelCountryPreferences.Controls.Add(LabelRegion);
        PanelCountryPreferences.Controls.Add(LabelLanguage);
        resources.ApplyResources(PanelCountryPreferences, "PanelCountryPreferences");
        PanelCountryPreferences.Name = "PanelCountryPreferences";
        // 
        // CheckBoxRegionStrictMode
        // 
        resources.ApplyResources(CheckBoxRegionStrictMode, "CheckBoxRegionStrictMode");
        CheckBoxRegionStrictMode.Depth = 0;
        CheckBoxRegionStrictMode.MouseLocation = new Point(-1, -1);
        CheckBoxRegionStrictMode.MouseState = MouseState.HOVER;
        CheckBoxRegionStrictMode.Name = "CheckBoxRegionStrictMode";
        CheckBoxRegionStrictMode.Ripple = true;
        CheckBoxRegionStrictMode.UseVisualStyleBackColor = true;
        CheckBoxRegionStrictMode.CheckedChanged += CheckBoxRegionStrictMode_CheckedChanged;
        // 
        // CheckBoxRomRegionFirst
        // 
        resources.ApplyResources(CheckBoxRomRegionFirst, "CheckBoxRomRegionFirst");
        CheckBoxRomRegionFirst.Depth = 0;
        CheckBoxRomRegionFirst.MouseLocation = new Point(-1, -1);
        CheckBoxRomRegionFirst.MouseState = MouseState.HOVER;
        CheckBoxRomRegionFirst.Name = "CheckBoxRomRegionFirst";
        CheckBoxRomRegionFirst.Ripple = true;
        CheckBoxRomRegionFirst.UseVisualStyleBackColor = true;
        CheckBoxRomRegionFirst.CheckedChanged += CheckBoxRomRegionFirst_CheckedChanged;
        // 
        // ButtonClassificationRight
        // 
        resources.ApplyResources(ButtonClassificationRight, "ButtonClassificationRight");
        ButtonClassificationRight.Depth = 0;
        ButtonClassificationRight.Icon = Resources.iconright;
        ButtonClassificationRight.MouseState = MouseState.HOVER;
        ButtonClassificationRight.Name = "ButtonClassificationRight";
        ButtonClassificationRight.Primary = true;
        ButtonClassificationRight.UseVisualStyleBackColor = true;
        ButtonClassificationRight.Click += ButtonClassificationRight_Click;
        // 
        // ButtonClassificationLeft
        // 
        resources.ApplyResources(ButtonClassificationLeft, "ButtonClassificationLeft");
        ButtonClassificationLeft.Depth = 0;
        ButtonClassificationLeft.Icon = Resources.iconleft;
        ButtonClassificationLeft.MouseState = MouseState.HOVER;
        ButtonClassificationLeft.Name = "ButtonClassificationLeft";
        ButtonClassificationLeft.Primary = true;
        ButtonClassificationLeft.UseVisualStyleBackColor = true;
        ButtonClassificationLeft.Click += ButtonClassificationLeft_Click;
        // 
        // RollingButtonClassification
        // 
        resources.ApplyResources(RollingButtonClassification, "RollingButtonClassification");
        RollingButtonClassification.Depth = 0;
        RollingButtonClassification.Icon = Resources.iconroll;
        RollingButtonClassification.MouseState = MouseState.HOVER;
        RollingButtonClassification.Name = "RollingButtonClassification";
        RollingButtonClassification.Primary = true;
        RollingButtonClassification.Selected = 0;
        RollingButtonClassification.Text = "PEGI";
        RollingButtonClassification.UseVisualStyleBackColor = true;
        RollingButtonClassification.OnSelectionChanged += RollingButtonClassification_OnSelectionChanged;
        // 
        // LabelClassification
        // 
        LabelClassification.Depth = 0;
        resources.ApplyResources(LabelClassification, "LabelClassification");
        LabelClassification.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelClassification.MouseState = MouseState.HOVER;
        LabelClassification.Name = "LabelClassification";
        // 
        // EditRegions
        // 
        EditRegions.Depth = 0;
        resources.ApplyResources(EditRegions, "EditRegions");
        EditRegions.MaxLength = 32767;
        EditRegions.MouseState = MouseState.HOVER;
        EditRegions.Name = "EditRegions";
        EditRegions.PasswordChar = '\0';
        EditRegions.SelectedText = "";
        EditRegions.SelectionLength = 0;
        EditRegions.SelectionStart = 0;
        EditRegions.TabStop = false;
        EditRegions.TextAlign = HorizontalAlignment.Left;
        EditRegions.UseSystemPasswordChar = false;
        EditRegions.TextChanged += EditRegions_TextChanged;
        // 
        // EditLanguages
        // 
        EditLanguages.Depth = 0;
        resources.ApplyResources(EditLanguages, "EditLanguages");
        EditLanguages.MaxLength = 32767;
        EditLanguages.MouseState = MouseState.HOVER;
        EditLanguages.Name = "EditLanguages";
        EditLanguages.PasswordChar = '\0';
        EditLanguages.SelectedText = "";
        EditLanguages.SelectionLength = 0;
        EditLanguages.SelectionStart = 0;
        EditLanguages.TabStop = false;
        EditLanguages.TextAlign = HorizontalAlignment.Left;
        EditLanguages.UseSystemPasswordChar = false;
        EditLanguages.TextChanged += EditLanguages_TextChanged;
        // 
        // LabelRegion
        // 
        LabelRegion.Depth = 0;
        resources.ApplyResources(LabelRegion, "LabelRegion");
        LabelRegion.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelRegion.MouseState = MouseState.HOVER;
        LabelRegion.Name = "LabelRegion";
        // 
        // LabelLanguage
        // 
        LabelLanguage.Depth = 0;
        resources.ApplyResources(LabelLanguage, "LabelLanguage");
        LabelLanguage.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelLanguage.MouseState = MouseState.HOVER;
        LabelLanguage.Name = "LabelLanguage";
        // 
        // PanelMethod
        // 
        PanelMethod.Controls.Add(LabelMethod);
        PanelMethod.Controls.Add(ButtonMethodRight);
        PanelMethod.Controls.Add(ButtonMethodLeft);
        PanelMethod.Controls.Add(RollingButtonMethod);
        resources.ApplyResources(PanelMethod, "PanelMethod");
        PanelMethod.Name = "PanelMethod";
        // 
        // LabelMethod
        // 
        LabelMethod.Depth = 0;
        resources.ApplyResources(LabelMethod, "LabelMethod");
        LabelMethod.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelMethod.MouseState = MouseState.HOVER;
        LabelMethod.Name = "LabelMethod";
        // 
        // ButtonMethodRight
        // 
        resources.ApplyResources(ButtonMethodRight, "ButtonMethodRight");
        ButtonMethodRight.Depth = 0;
        ButtonMethodRight.Icon = Resources.iconright;
        ButtonMethodRight.MouseState = MouseState.HOVER;
        ButtonMethodRight.Name = "ButtonMethodRight";
        ButtonMethodRight.Primary = true;
        ButtonMethodRight.UseVisualStyleBackColor = true;
        ButtonMethodRight.Click += ButtonMethodRight_Click;
        // 
        // ButtonMethodLeft
        // 
        resources.ApplyResources(ButtonMethodLeft, "ButtonMethodLeft");
        ButtonMethodLeft.Depth = 0;
        ButtonMethodLeft.Icon = Resources.iconleft;
        ButtonMethodLeft.MouseState = MouseState.HOVER;
        ButtonMethodLeft.Name = "ButtonMethodLeft";
        ButtonMethodLeft.Primary = true;
        ButtonMethodLeft.UseVisualStyleBackColor = true;
        ButtonMethodLeft.Click += ButtonMethodLeft_Click;
        // 
        // RollingButtonMethod
        // 
        resources.ApplyResources(RollingButtonMethod, "RollingButtonMethod");
        RollingButtonMethod.Depth = 0;
        RollingButtonMethod.Icon = Resources.iconroll;
        RollingButtonMethod.MouseState = MouseState.HOVER;
        RollingButtonMethod.Name = "RollingButtonMethod";
        RollingButtonMethod.Primary = true;
        RollingButtonMethod.Selected = 0;
        RollingButtonMethod.Text = "crc, then filename";
        RollingButtonMethod.UseVisualStyleBackColor = true;
        RollingButtonMethod.OnSelectionChanged += RollingButtonMethod_OnSelectionChanged;
        // 
        // PanelAdvancedScpecifyConfig
        // 
        PanelAdvancedScpecifyConfig.Controls.Add(CheckBoxMiscellaneousSpecificConfig);
        PanelAdvancedScpecifyConfig.Controls.Add(LabelMiscellaneousSpecificConfigWarning);
        resources.ApplyResources(PanelAdvancedScpecifyConfig, "PanelAdvancedScpecifyConfig");
        PanelAdvancedScpecifyConfig.Name = "PanelAdvancedScpecifyConfig";
        // 
        // CheckBoxMiscellaneousSpecificConfig
        // 
        resources.ApplyResources(CheckBoxMiscellaneousSpecificConfig, "CheckBoxMiscellaneousSpecificConfig");
        CheckBoxMiscellaneousSpecificConfig.BackColor = Color.Transparent;
        CheckBoxMiscellaneousSpecificConfig.Depth = 0;
        CheckBoxMiscellaneousSpecificConfig.MouseLocation = new Point(-1, -1);
        CheckBoxMiscellaneousSpecificConfig.MouseState = MouseState.HOVER;
        CheckBoxMiscellaneousSpecificConfig.Name = "CheckBoxMiscellaneousSpecificConfig";
        CheckBoxMiscellaneousSpecificConfig.Ripple = true;
        CheckBoxMiscellaneousSpecificConfig.UseVisualStyleBackColor = false;
        CheckBoxMiscellaneousSpecificConfig.CheckedChanged += CheckBoxMiscellaneousSpecificConfig_CheckedChanged;
        // 
        // LabelMiscellaneousSpecificConfigWarning
        // 
        LabelMiscellaneousSpecificConfigWarning.BackColor = Color.FromArgb(128, 255, 0, 0);
        LabelMiscellaneousSpecificConfigWarning.Depth = 0;
        resources.ApplyResources(LabelMiscellaneousSpecificConfigWarning, "LabelMiscellaneousSpecificConfigWarning");
        LabelMiscellaneousSpecificConfigWarning.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelMiscellaneousSpecificConfigWarning.MouseState = MouseState.HOVER;
        LabelMiscellaneousSpecificConfigWarning.Name = "LabelMiscellaneousSpecificConfigWarning";
        // 
        // materialVerticalScrollbar5
        // 
        materialVerticalScrollbar5.Depth = 0;
        resources.ApplyResources(materialVerticalScrollbar5, "materialVerticalScrollbar5");
        materialVerticalScrollbar5.LinkedPanel = PanelScrollMiscInner;
        materialVerticalScrollbar5.MouseState = MouseState.HOVER;
        materialVerticalScrollbar5.Name = "materialVerticalScrollbar5";
        // 
        // TabOverlays
        // 
        TabOverlays.Controls.Add(PanelOverlaySelectResolution);
        TabOverlays.Controls.Add(PanelOverlaySelectType);
        TabOverlays.Controls.Add(PanelOverlaySpecifyConfig);
        resources.ApplyResources(TabOverlays, "TabOverlays");
        TabOverlays.Name = "TabOverlays";
        TabOverlays.UseVisualStyleBackColor = true;
        // 
        // PanelOverlaySelectResolution
        // 
        PanelOverlaySelectResolution.Controls.Add(EditOverlayResolutionHeight);
        PanelOverlaySelectResolution.Controls.Add(LabelOverlayCustomResolution);
        PanelOverlaySelectResolution.Controls.Add(EditOverlayResolutionWidth);
        PanelOverlaySelectResolution.Controls.Add(materialRadioButton1);
        PanelOverlaySelectResolution.Controls.Add(materialRadioButton6);
        PanelOverlaySelectResolution.Controls.Add(materialRadioButton5);
        PanelOverlaySelectResolution.Controls.Add(RadioButton1080p43);
        PanelOverlaySelectResolution.Controls.Add(materialRadioButton3);
        PanelOverlaySelectResolution.Controls.Add(materialRadioButton2);
        PanelOverlaySelectResolution.Controls.Add(RadioButton1080p169);
        PanelOverlaySelectResolution.Controls.Add(LabelOverlayResolution);
        resources.ApplyResources(PanelOverlaySelectResolution, "PanelOverlaySelectResolution");
        PanelOverlaySelectResolution.Name = "PanelOverlaySelectResolution";
        // 
        // EditOverlayResolutionHeight
        // 
        EditOverlayResolutionHeight.Depth = 0;
        resources.ApplyResources(EditOverlayResolutionHeight, "EditOverlayResolutionHeight");
        EditOverlayResolutionHeight.MaxLength = 32767;
        EditOverlayResolutionHeight.MouseState = MouseState.HOVER;
        EditOverlayResolutionHeight.Name = "EditOverlayResolutionHeight";
        EditOverlayResolutionHeight.PasswordChar = '\0';
        EditOverlayResolutionHeight.SelectedText = "";
        EditOverlayResolutionHeight.SelectionLength = 0;
        EditOverlayResolutionHeight.SelectionStart = 0;
        EditOverlayResolutionHeight.TabStop = false;
        EditOverlayResolutionHeight.TextAlign = HorizontalAlignment.Left;
        EditOverlayResolutionHeight.UseSystemPasswordChar = false;
        // 
        // LabelOverlayCustomResolution
        // 
        resources.ApplyResources(LabelOverlayCustomResolution, "LabelOverlayCustomResolution");
        LabelOverlayCustomResolution.Depth = 0;
        LabelOverlayCustomResolution.ForeColor = Color.FromArgb(222, 0, 0, 0);
        LabelOverlayCustomResolution.MouseState = MouseState.HOVER;
    }

    #endregion
}
