#region Using directives

using System;
#if DEBUG
#endif

using JaltevanLibrary2.Configuration.Systems;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.FrontEnds.Gamelists;
using JaltevanLibrary2.Scraping.Reporting;

using VelneVex.UI.Dialogs;
using VelneVex.Tooling;
using JaltevanLibrary2.Scraping.Results;
using VelneVex.Logging;

using JaltevanLibrary2.Imaging;
using System.Drawing;
using JaltevanLibrary2.Imaging.ImageComposition;
using Microsoft.WindowsAPICodePack.Dialogs;
using MonoTools.Updates;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;
using JaltevanLibrary2.Tools;

#endregion                

namespace VelneVex.UI.Windows
{
    /// <summary>
    /// Application main window
    /// </summary>
    public sealed partial class MainWindow : IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        #region Misc

        private void GetThumbnailFromMedia(Configuration.System.Media media, out Image image, out string name)
        {
            switch (media.Type)
            {
                case Configuration.System.Media.MediaType.Image:
                    name = GetImageText(media.Image);
                    switch (media.Image)
                    {
                        case Configuration.System.Media.ImageType.Screenshot:
                            image = _Manager.GetSampleImage(ElementType.Screenshot);
                            return;
                        case Configuration.System.Media.ImageType.TitleScreenshot:
                            image = _Manager.GetSampleImage(ElementType.TitleScreenshot);
                            return;
                        case Configuration.System.Media.ImageType.FanArt:
                            image = _Manager.GetSampleImage(ElementType.FanArt);
                            return;
                        case Configuration.System.Media.ImageType.Box2_D:
                            image = _Manager.GetSampleImage(ElementType.Box2D);
                            return;
                        case Configuration.System.Media.ImageType.Box2_DSide:
                            image = _Manager.GetSampleImage(ElementType.Box2DSide);
                            return;
                        case Configuration.System.Media.ImageType.Box2_DBack:
                            image = _Manager.GetSampleImage(ElementType.Box2DBack);
                            return;
                        case Configuration.System.Media.ImageType.Box3_D:
                            image = _Manager.GetSampleImage(ElementType.Box3D);
                            return;
                        case Configuration.System.Media.ImageType.BoxTexture:
                            image = _Manager.GetSampleImage(ElementType.BoxTexture);
                            return;
                        case Configuration.System.Media.ImageType.Support:
                            image = _Manager.GetSampleImage(ElementType.Support);
                            return;
                        case Configuration.System.Media.ImageType.SupportTexture:
                            image = _Manager.GetSampleImage(ElementType.SupportTexture);
                            return;
                        case Configuration.System.Media.ImageType.Wheel:
                            image = _Manager.GetSampleImage(ElementType.WheelAsGameMedia);
                            return;
                        case Configuration.System.Media.ImageType.CarbonWheel:
                            image = _Manager.GetSampleImage(ElementType.CarbonWheelAsGameMedia);
                            return;
                        case Configuration.System.Media.ImageType.SteelWheel:
                            image = _Manager.GetSampleImage(ElementType.SteelWheelAsGameMedia);
                            return;
                        case Configuration.System.Media.ImageType.SteamGridWheel:
                            image = _Manager.GetSampleImage(ElementType.SteamGridAsGameMedia);
                            return;
                        case Configuration.System.Media.ImageType.ScreenMarquee:
                            image = _Manager.GetSampleImage(ElementType.ScreenMarquee);
                            return;
                        case Configuration.System.Media.ImageType.SmallScreenMarquee:
                            image = _Manager.GetSampleImage(ElementType.SmallScreenMarquee);
                            return;
                        case Configuration.System.Media.ImageType.Marquee:
                            image = _Manager.GetSampleImage(ElementType.Marquee);
                            return;
                        case Configuration.System.Media.ImageType.SpecialRecalboxV1:
                            image = _Manager.GetSampleImage(ElementType.SpecialRecalboxV1);
                            return;
                        case Configuration.System.Media.ImageType.SpecialRecalboxV2:
                            image = _Manager.GetSampleImage(ElementType.SpecialRecalboxV2);
                            return;
                        case Configuration.System.Media.ImageType.SystemBezel4_3:
                            image = _Manager.GetSampleImage(ElementType.SystemBezel43);
                            return;
                        case Configuration.System.Media.ImageType.SystemBezel16_9:
                            image = _Manager.GetSampleImage(ElementType.SystemBezel169);
                            return;
                        case Configuration.System.Media.ImageType.SystemWheel:
                            image = _Manager.GetSampleImage(ElementType.WheelAsSystemMedia);
                            return;
                        case Configuration.System.Media.ImageType.SystemCarbonWheel:
                            image = _Manager.GetSampleImage(ElementType.CarbonWheelAsSystemMedia);
                            return;
                        case Configuration.System.Media.ImageType.SystemSteelWheel:
                            image = _Manager.GetSampleImage(ElementType.SteelWheelAsSystemMedia);
                            return;
                        case Configuration.System.Media.ImageType.SystemBlackAndWhiteLogo:
                            image = _Manager.GetSampleImage(ElementType.SystemLogo);
                            return;
                        case Configuration.System.Media.ImageType.SystemIcon:
                            image = _Manager.GetSampleImage(ElementType.SystemIcon);
                            return;
                        case Configuration.System.Media.ImageType.SystemMiniIcon:
                            image = _Manager.GetSampleImage(ElementType.SystemMiniIcon);
                            return;
                        case Configuration.System.Media.ImageType.SystemPhoto:
                            image = _Manager.GetSampleImage(ElementType.SystemPhoto);
                            return;
                        case Configuration.System.Media.ImageType.SystemPicture:
                            image = _Manager.GetSampleImage(ElementType.SystemPicture);
                            return;
                        case Configuration.System.Media.ImageType.SystemController:
                            image = _Manager.GetSampleImage(ElementType.SystemController);
                            return;
                        case Configuration.System.Media.ImageType.SystemScreenMarquee:
                            image = _Manager.GetSampleImage(ElementType.SystemScreenMarquee);
                            return;
                        case Configuration.System.Media.ImageType.SystemWallpaper:
                            image = _Manager.GetSampleImage(ElementType.SystemWallpaper);
                            return;
                        case Configuration.System.Media.ImageType.SystemFanArt:
                            image = _Manager.GetSampleImage(ElementType.SystemFanArt);
                            return;
                        case Configuration.System.Media.ImageType.SystemBanner:
                            image = _Manager.GetSampleImage(ElementType.SystemBanner);
                            return;
                        case Configuration.System.Media.ImageType.SystemBackground:
                            image = _Manager.GetSampleImage(ElementType.SystemBackground);
                            return;
                        case Configuration.System.Media.ImageType.SystemSteamGrid:
                            image = _Manager.GetSampleImage(ElementType.SystemSteamGrid);
                            return;
                        case Configuration.System.Media.ImageType.SystemBox2_D:
                            image = _Manager.GetSampleImage(ElementType.SystemBox2D);
                            return;
                        case Configuration.System.Media.ImageType.SystemBox3_D:
                            image = _Manager.GetSampleImage(ElementType.SystemBox3D);
                            return;
                        case Configuration.System.Media.ImageType.Logo:
                            image = _Manager.GetSampleImage(ElementType.Logo);
                            return;
                        case Configuration.System.Media.ImageType.Cartridge:
                            image = _Manager.GetSampleImage(ElementType.Cartridge);
                            return;
                        case Configuration.System.Media.ImageType.Bezel4_3:
                            image = _Manager.GetSampleImage(ElementType.Bezel43);
                            return;
                        case Configuration.System.Media.ImageType.Bezel16_9:
                            image = _Manager.GetSampleImage(ElementType.Bezel169);
                            return;
                        default:
                            // Not implemented
                            throw new ArgumentOutOfRangeException(nameof(media));
                    }
                case Configuration.System.Media.MediaType.InternalMix:
                    image = _Manager.ComposeInternalMixSampleImage(media.InternalMix, out name);
                    return;
                case Configuration.System.Media.MediaType.UserMix:
                    image = _Manager.ComposeUserMixSampleImage(media.LocalMixFile, _CurrentSelectedSystem.SystemId, out name);
                    return;
                case Configuration.System.Media.MediaType.Video:
                    image = Properties.Samples._video;
                    name = Properties.Resources.WizardWindow_AddAutoSelectedMedia_Video;
                    return;
                case Configuration.System.Media.MediaType.Manual:
                    image = Properties.Samples._docpdf;
                    name = Properties.Resources.WizardWindow_AddAutoSelectedMedia_Manual;
                    return;
                default:
                    // Not implemented
                    throw new ArgumentOutOfRangeException(nameof(media));
            }
        }

        private string GetInternalMixText(Configuration.System.Media.InternaMixType mix)
        {
            return ImageCompositionFactory.Get(mix).Info.LongName;
        }

        private string GetImageText(Configuration.System.Media.ImageType img)
        {
            switch (img)
            {
                case Configuration.System.Media.ImageType.Screenshot:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Screenshot;
                case Configuration.System.Media.ImageType.TitleScreenshot:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_TitleScreenshot;
                case Configuration.System.Media.ImageType.FanArt:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_FanArt;
                case Configuration.System.Media.ImageType.Box2_D:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2D;
                case Configuration.System.Media.ImageType.Box2_DSide:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2DSide;
                case Configuration.System.Media.ImageType.Box2_DBack:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2DBack;
                case Configuration.System.Media.ImageType.Box3_D:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box3D;
                case Configuration.System.Media.ImageType.BoxTexture:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_BoxTexture;
                case Configuration.System.Media.ImageType.Support:
                    return Properties.Resources.MainWindow_GetMediaNameFromMedia_Support;
                case Configuration.System.Media.ImageType.SupportTexture:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SupportTexture;
                case Configuration.System.Media.ImageType.Wheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Wheel;
                case Configuration.System.Media.ImageType.CarbonWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_CarbonWheel;
                case Configuration.System.Media.ImageType.SteelWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SteelWheel;
                case Configuration.System.Media.ImageType.SteamGridWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SteamGrid;
                case Configuration.System.Media.ImageType.ScreenMarquee:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_ScreenMarquee;
                case Configuration.System.Media.ImageType.SmallScreenMarquee:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SmallScreenMarquee;
                case Configuration.System.Media.ImageType.Marquee:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_Marquee;
                case Configuration.System.Media.ImageType.SpecialRecalboxV1:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SpecialRecalboxV1;
                case Configuration.System.Media.ImageType.SpecialRecalboxV2:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SpecialRecalboxV2;
                case Configuration.System.Media.ImageType.SystemBezel4_3:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel43;
                case Configuration.System.Media.ImageType.SystemBezel16_9:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel169;
                case Configuration.System.Media.ImageType.SystemWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemWheel;
                case Configuration.System.Media.ImageType.SystemCarbonWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemCarbonWheel;
                case Configuration.System.Media.ImageType.SystemSteelWheel:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemSteelWheel;
                case Configuration.System.Media.ImageType.SystemBlackAndWhiteLogo:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBlackWhiteLogo;
                case Configuration.System.Media.ImageType.SystemIcon:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemIcon;
                case Configuration.System.Media.ImageType.SystemMiniIcon:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemMiniIcon;
                case Configuration.System.Media.ImageType.SystemPhoto:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemPhoto;
                case Configuration.System.Media.ImageType.SystemPicture:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemPicture;
                case Configuration.System.Media.ImageType.SystemController:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemController;
                case Configuration.System.Media.ImageType.SystemScreenMarquee:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemScreenMarquee;
                case Configuration.System.Media.ImageType.SystemWallpaper:
                    return Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemWallpaper;
                case Configuration.System.Media.ImageType.SystemFanArt:
                case Configuration.System.Media.ImageType.SystemBanner:
                case Configuration.System.Media.ImageType.SystemBackground:
                case Configuration.System.Media.ImageType.SystemSteamGrid:
                case Configuration.System.Media.ImageType.SystemBox2_D:
                case Configuration.System.Media.ImageType.SystemBox3_D:
                case Configuration.System.Media.ImageType.Logo:
                case Configuration.System.Media.ImageType.Cartridge:
                case Configuration.System.Media.ImageType.Bezel4_3:
                case Configuration.System.Media.ImageType.Bezel16_9:
                    return img.ToString();
                default:
                    // Not implemented
                    throw new ArgumentOutOfRangeException(nameof(img));
            }
        }

        private int GetMediaIndex(Configuration.System.Media selected)
        {
            for (int m = 0; m < _CurrentSelectedSystem.Medias.Count; m++)
            {
                if (_CurrentSelectedSystem.Medias[m] == selected)
                {
                    return m;
                }
            }
            return -1;
        }

        private void FillLinkToNode(Configuration.System.Media media)
        {
            bool save = _ComponentRefreshing;
            _ComponentRefreshing = true;

            if (media == null)
            {
                PanelLinkSelection.Enabled = false;
                RadioButtonNodeLink.Checked = false;
                RadioButtonNoLink.Checked = false;
                CheckBoxOptimizeMediaStorage.Checked = false;
            }
            else
            {
                PanelLinkSelection.Enabled = PanelScrapedMediaSelector.Enabled;
                RadioButtonNodeLink.Checked = media.LinkToNode;
                RadioButtonNoLink.Checked = !media.LinkToNode;
                CheckBoxOptimizeMediaStorage.Checked = media.Optimize;
                CheckBoxOptimizeMediaStorage.Enabled = media.LinkToNode;
                var nodeName = GamelistFactory.GetXmlNode(_CurrentSelectedSystem.GameList.Type, _CurrentSelectedSystem.Medias, GetMediaIndex(media));
                RadioButtonNodeLink.Text = string.Format(Properties.Resources.MainWindow_FillLinkToNode_LinkToNode0, nodeName == null ? Properties.Resources.MainWindow_FillLinkToNode_None : string.Format("<{0}>", nodeName));
            }

            _ComponentRefreshing = save;
        }

        private void FillMediaSubType(Configuration.System.Media media)
        {
            bool save = _ComponentRefreshing;
            _ComponentRefreshing = true;

            if (media == null)
            {
                RollingButtonInternalMixSelector.Selected = RollingButtonImageSelector.Selected = 0;
                EditUserProvidedMix.Visible = ButtonUserProvidedMix.Visible = EditUserProvidedMix.Enabled = ButtonUserProvidedMix.Enabled = false;
                RollingButtonInternalMixSelector.Visible = ButtonInternalMixSelectorInc.Visible = ButtonInternalMixSelectorDec.Visible = RollingButtonInternalMixSelector.Enabled = ButtonInternalMixSelectorInc.Enabled = ButtonInternalMixSelectorDec.Enabled = false;
                RollingButtonImageSelector.Visible = ButtonImageSelectorInc.Visible = ButtonImageSelectorDec.Visible = RollingButtonImageSelector.Enabled = ButtonImageSelectorInc.Enabled = ButtonImageSelectorDec.Enabled = true;
                PictureBoxMediaSubType.Visible = true;
            }
            else
            {
                RollingButtonInternalMixSelector.Selected = (int)media.InternalMix;
                RollingButtonImageSelector.Selected = (int)media.Image;
                EditUserProvidedMix.Enabled = EditUserProvidedMix.Visible = ButtonUserProvidedMix.Enabled = ButtonUserProvidedMix.Visible = media.Type == Configuration.System.Media.MediaType.UserMix;
                RollingButtonInternalMixSelector.Enabled = RollingButtonInternalMixSelector.Visible = ButtonInternalMixSelectorInc.Enabled = ButtonInternalMixSelectorInc.Visible = ButtonInternalMixSelectorDec.Enabled = ButtonInternalMixSelectorDec.Visible = media.Type == Configuration.System.Media.MediaType.InternalMix;
                RollingButtonImageSelector.Enabled = RollingButtonImageSelector.Visible = ButtonImageSelectorInc.Enabled = ButtonImageSelectorInc.Visible = ButtonImageSelectorDec.Enabled = ButtonImageSelectorDec.Visible = media.Type == Configuration.System.Media.MediaType.Image;
                PictureBoxMediaSubType.Visible = media.Type == Configuration.System.Media.MediaType.Image || media.Type == Configuration.System.Media.MediaType.InternalMix || media.Type == Configuration.System.Media.MediaType.UserMix;
            }

            _ComponentRefreshing = save;
        }

        private void FillMediaEditor(Configuration.System.Media media)
        {
            bool save = _ComponentRefreshing;
            _ComponentRefreshing = true;

            EditResizeWidth.TextAlign = EditResizeHeight.TextAlign = HorizontalAlignment.Right;

            if (media == null)
            {
                PanelMediaDetails.Enabled = false;
                RollingButtonMediaTypeSelector.Selected = 0;
                EditUserProvidedMix.Text = EditMediaOutputFolder.Text = "";
                EditResizeWidth.Text = EditResizeHeight.Text = "";
                EditResizeWidth.Enabled = EditResizeHeight.Enabled = false;
                CheckBoxMediaEmptyOutputFolder.Checked = CheckBoxResizeWidth.Checked = CheckBoxResizeHeight.Checked = CheckBoxKeepImageRatio.Checked = false;
            }
            else
            {
                PanelMediaDetails.Enabled = PanelScrapedMediaSelector.Enabled;
                RollingButtonMediaTypeSelector.Selected = (int)media.Type;
                EditUserProvidedMix.Text = media.LocalMixFile;
                EditMediaOutputFolder.Text = media.OutputFolder;
                CheckBoxMediaEmptyOutputFolder.Checked = media.EmptyOutputFolder;
                CheckBoxResizeWidth.Checked = media.ResizeWidth;
                CheckBoxResizeHeight.Checked = media.ResizeHeight;
                EditResizeWidth.Enabled = media.ResizeWidth;
                EditResizeHeight.Enabled = media.ResizeHeight;
                EditResizeWidth.Text = media.ResizeWidth ? media.ResizeWidthValue.ToString() : "";
                EditResizeHeight.Text = media.ResizeHeight ? media.ResizeHeightValue.ToString() : "";
                CheckBoxKeepImageRatio.Checked = media.KeepRatio;
                var index = GetMediaIndex(media);
                var first = index == 0;
                var last = index == _CurrentSelectedSystem.Medias.Count - 1;
                ButtonMediaMoveToLeft.Enabled = ButtonMediaMoveLeft.Enabled = !first;
                ButtonMediaMoveToRight.Enabled = ButtonMediaMoveRight.Enabled = !last;
            }

            FillMediaSubType(media);
            FillLinkToNode(media);

            _ComponentRefreshing = save;
        }

        private void ButtonScrap_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && _ScrapingState == ScrapingState.Stopped)
            {
                var selected = SystemListDialog.SelectConfiguredSystem(_Manager);
                if (selected != null)
                {
                    _OriginalUniqueId = _CurrentSelectedSystem.UniqueId;
                    _Manager.StartScrapping(selected, this, this);
                }
            }
        }

        private void UpdateScrapButton()
        {
            Bitmap resource = null;
            switch (_ScrapingState)
            {
                case ScrapingState.Stopped:
                    resource = Properties.Resources.scrapbuttonrun;
                    break;
                case ScrapingState.Scraping:
                case ScrapingState.Saving:
                case ScrapingState.Aborting:
                    resource = Properties.Resources.scrapbuttoncancel;
                    break;
                case ScrapingState.ScrapingFinishedEnd:
                case ScrapingState.ScrapingFinishedAbort:
                    resource = Properties.Resources.scrapbuttonok;
                    break;
                default:
                    // Not implemented
                    throw new ArgumentOutOfRangeException(nameof(_ScrapingState));
            }

            
            var previous = ButtonScrap.Icon;
            ButtonScrap.Icon = (Image)resource.FlattenBitmap(SkinManager.GetPrimaryTextColor(), 192);
            if(previous != null)
            {
                previous.Dispose();
            }
        }

        private void ButtonScrap_Click(object sender, EventArgs e)
        {
            switch (_ScrapingState)
            {
                case ScrapingState.Stopped:
                    _OriginalUniqueId = _CurrentSelectedSystem.UniqueId;
                    if (_CurrentSelectedSystem.SystemId == 0)
                    {
                        // All
                        if (_Manager.Configuration.Systems.Count == 0)
                        {
                            PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonScrap_Click_NoSystemToScrape, Properties.Resources.MainWindow_ButtonScrap_Click_NoSystemConfiguredYouShouldRunTheWizardOrAddAtLeastOneSystemManually, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonScrap_Click_ScrapAllSystems, Properties.Resources.MainWindow_ButtonScrap_Click_ScrapingAllSystemsMayTakeALongWhileRNContinue, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    _Manager.StartScrapping(new[] { _CurrentSelectedSystem }, this, this);
                    break;
                case ScrapingState.Scraping:
                case ScrapingState.Saving:
                case ScrapingState.Aborting:
                    Enabled = false;
                    _Manager.AbortScrapping();
                    break;
                case ScrapingState.ScrapingFinishedEnd:
                case ScrapingState.ScrapingFinishedAbort:
                    FinalizeScrapingDisplayManual();
                    _ScrapingState = ScrapingState.Stopped;
                    break;
                default:
                    // Not implemented
                    throw new ArgumentOutOfRangeException(nameof(_ScrapingState));
            }
            UpdateScrapButton();
        }
        #endregion
    }
}
